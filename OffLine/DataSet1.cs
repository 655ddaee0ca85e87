using System;
using System.Data;

namespace OffLine
{
    /// <summary>
    /// The data set OffLineTest binds: the off-line set values (SetValue) and the simulator
    /// faults (Simulator), each row naming the tag by its number (PrimCtrlTagNum).
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            DataTable setValue = Tables.Add("SetValue");
            setValue.Columns.Add("PrimCtrlTagNum", typeof(int));

            DataTable simulator = Tables.Add("Simulator");
            simulator.Columns.Add("FaultValueType", typeof(string));
            simulator.Columns.Add("PrimCtrlTagNum", typeof(int));
        }
    }
}
