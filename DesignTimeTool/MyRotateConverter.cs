/*
 * Supplies the integers 0, 90, 180 and 270 as converter choices.
 */
namespace DesignTimeTool
{
    public class MyRotateConverter : MyBaseConverter
    {
        public MyRotateConverter()
        {
            this.items = new object[] { 0, 90, 180, 270 };
            // Same order as items, index by index.
            this.itemStrs = new string[] { "0", "90", "180", "270" };
        }
    }
}
