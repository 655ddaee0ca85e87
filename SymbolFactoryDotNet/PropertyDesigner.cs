/*
 * Adds a designer verb that opens a properties dialog for a StandardControl or a CutawayControl.
 * ShowPropertyPage and MyShowPropertyPage save the control's size before the dialog and put it
 * back afterwards. On OK for a standard control, they also write the symbol's elements into a
 * comma-separated string stored as the control's DebugData. The size and control saved by the last
 * call are what ApplyStandardControl uses.
 */
using System;
using System.Windows.Forms.Design;
using SymbolFactoryNetEngine;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing;

namespace SymbolFactoryDotNet
{
    public class PropertyDesigner : ControlDesigner
    {
        #region Variables

        /// <summary>
        /// Size captured just before a dialog opens and written back after it closes;
        /// ApplyStandardControl also reuses it.
        /// </summary>
        private Size size;
        /// <summary>
        /// Set by each Show call, so ApplyStandardControl acts on the control from the last call,
        /// or on nothing if no call was made.
        /// </summary>
        StandardControl standardControl = null;
        #endregion

        #region Constructor
        public PropertyDesigner()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// A new collection with the single verb is built on each get, and invoking the verb goes
        /// through NGPropertyVerbHandler.
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection verbCol = new DesignerVerbCollection();
                verbCol.Add(new
                    DesignerVerb("Symbol Factory .NET Properties",
                    new System.EventHandler(NGPropertyVerbHandler)));
                return verbCol;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Does nothing unless control is non-null and ControlValue equals the exact string checked
        /// below. A control that is neither a StandardControl nor a CutawayControl is also ignored.
        /// </summary>
        public void ShowPropertyPage(object control, object sender, EventArgs e, string ControlValue)
        {
            if ((control == null) || (ControlValue != "SyrozaOnly"))
                return;
            standardControl = control as StandardControl;
            CutawayControl cutawayCtrl = control as CutawayControl;

            if (standardControl != null)
            {
                size = standardControl.Size;
                // A CatPath stored in the control's config is used first; only when it is absent
                // does the control's component path apply.
                string catpath = standardControl.config.GetItemValue("CatPath");
                if (catpath == null)
                    catpath = standardControl.GetComponentPath();
                ((ActiveSymbol)standardControl.activeSymbol).CategoryPath = CategoryTree.GetCategoryPath(catpath);
                object obj = standardControl.activeSymbol;
                // The dialog gets this designer, the active symbol by reference, and the screen
                // the control is on.
                OptionsPropertyPage dlg = new OptionsPropertyPage(this, ref obj, 1, Screen.FromControl(standardControl));
                dlg.ConfigPath = catpath;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Size is set before and after SymbolSize, so both the control and the symbol
                    // end up at the saved size after the dialog.
                    standardControl.Size = size;
                    ((Symbol)standardControl.activeSymbol).SymbolSize = size;
                    standardControl.Size = size;
                    // The serialized elements are stored as new DebugClass data, which the
                    // designer serializer then writes out as a constructor argument.
                    string str = ConvertElementToString(((Symbol)standardControl.activeSymbol).OriginalFrameworkElement.ElementList, ((Symbol)standardControl.activeSymbol).OriginalFrameworkElement.canvasSize);
                    standardControl.DebugData = new DebugClass(str);
                }
                // Runs on Cancel too, so any size change made while the dialog was open is undone.
                standardControl.Size = size;
                standardControl.Invalidate();
            }
            else if (cutawayCtrl != null)
            {
                size = cutawayCtrl.Size;
                object obj = cutawayCtrl;
                CutawayPropertyPage dlg = new CutawayPropertyPage(ref obj, Screen.FromControl(cutawayCtrl));
                dlg.ConfigPath = cutawayCtrl.GetComponentPath();
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The redraw callback is detached while MultiColorFill is set to itself, then
                    // attached again. The reassignment can then apply its effect without calling
                    // RedrawSymbol.
                    cutawayCtrl.cutaway.callbackNotifyRedraw -= cutawayCtrl.RedrawSymbol;
                    cutawayCtrl.Invalidate();
                    cutawayCtrl.MultiColorFill = cutawayCtrl.MultiColorFill;
                    cutawayCtrl.cutaway.callbackNotifyRedraw += cutawayCtrl.RedrawSymbol;
                    cutawayCtrl.BandsCollection.callbackBandCollectionChangeNotify += cutawayCtrl.RedrawSymbol;
                }
                // As in the standard branch, the saved size is restored whatever the dialog
                // result.
                cutawayCtrl.Size = size;
                cutawayCtrl.Invalidate();

            }
        }

        /// <summary>
        /// Works like the StandardControl branch of ShowPropertyPage, but the dialog shows only the
        /// symbol page and the result is returned. Cancel is returned when the guard fails, and a
        /// CutawayControl also gets Cancel with no dialog.
        /// </summary>
        public DialogResult MyShowPropertyPage(object control, object sender, EventArgs e, string ControlValue)
        {
            DialogResult result = DialogResult.Cancel;
            if ((control == null) || (ControlValue != "SyrozaOnly"))
                return result;
            standardControl = control as StandardControl;

            if (standardControl != null)
            {
                size = standardControl.Size;
                string catpath = standardControl.config.GetItemValue("CatPath");
                if (catpath == null)
                {
                    catpath = standardControl.GetComponentPath();
                }
                ((ActiveSymbol)standardControl.activeSymbol).CategoryPath = CategoryTree.GetCategoryPath(catpath);
                object obj = standardControl.activeSymbol;
                OptionsPropertyPage dlg = new OptionsPropertyPage(this, ref obj, 1, Screen.FromControl(standardControl));
                dlg.ConfigPath = catpath;
                dlg.OnlySymbolPage();
                result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    standardControl.Size = size;
                    ((Symbol)standardControl.activeSymbol).SymbolSize = size;
                    standardControl.Size = size;
                    string str = ConvertElementToString(((Symbol)standardControl.activeSymbol).OriginalFrameworkElement.ElementList, ((Symbol)standardControl.activeSymbol).OriginalFrameworkElement.canvasSize);
                    standardControl.DebugData = new DebugClass(str);
                }
                standardControl.Size = size;
                standardControl.Invalidate();
            }
            return result;

        }

        /// <summary>
        /// Puts the saved size back on the last shown StandardControl and repaints it; it does
        /// nothing if no StandardControl has been shown.
        /// </summary>
        public void ApplyStandardControl()
        {
            if (standardControl == null)
                return;
            
            standardControl.Size = this.size;
            standardControl.Invalidate();
        }

        public void ApplyCutawayControl()
        {
        }

        /// <summary>
        /// Passes the designed control together with the string that ShowPropertyPage requires.
        /// </summary>
        public void NGPropertyVerbHandler(object sender, EventArgs e)
        {
            object control = this.Control;
            ShowPropertyPage(control, sender, e, "SyrozaOnly");
            
        }

        /// <summary>
        /// Builds "version,width,height" and then one group per element. Each group holds type,
        /// fill A,R,G,B, stroke A,R,G,B, thickness, fill flag, stroke flag, point count, the X,Y
        /// pairs and a closing comma. A null list gives "" and an empty list gives just the header.
        /// For example, a 100x50 canvas with one element holding points (10,20) and (30,40) ends in
        /// "...,2,10,20,30,40,". Because each group starts and ends with a comma, two elements are
        /// joined by ",,".
        /// </summary>
        private string ConvertElementToString(ArrayList elementList, Size size)
        {
            string str = "";

            if (elementList == null)
                return str;

            str += StandardControl.xamlCurrentVersion;
            //for width and height
            str += "," +  size.Width.ToString();
            str +=  "," +  size.Height.ToString();

            for (int elementIndex = 0; elementIndex < elementList.Count; elementIndex++)
            {
                NetToolKit.Element element = (NetToolKit.Element)elementList[elementIndex];
                //for the type
                str += "," + element.type.ToString();

                int alpha = 0, red = 0, green = 0, blue = 0;
                //for the fill color
                alpha = element.fillColor.A; red = element.fillColor.R; green = element.fillColor.G; blue = element.fillColor.B;
                str += "," + alpha.ToString();
                str += "," + red.ToString();
                str += "," + green.ToString();
                str += "," + blue.ToString();
                //for the stroke color
                alpha = element.stroke.A; red = element.stroke.R; green = element.stroke.G; blue = element.stroke.B;
                str += "," + alpha.ToString();
                str += "," + red.ToString();
                str += "," + green.ToString();
                str += "," + blue.ToString();
                //for the strok Thikness
                str += "," + element.strokeThickness;

                // Flags are written as 1 or 0 rather than as true or false.
                if (element.IsFillColorUsed == true)
                    str += ",1";
                else
                    str += ",0";
                if (element.IsStrokeColorUsed == true)
                    str += ",1";
                else
                    str += ",0";

                //for the count of points
                str += "," + element.points.Count;

                //for the point value
                for (int index = 0; index < element.points.Count; index++)
                {
                    // Each point is cast to System.Drawing.Point, so the points list must hold
                    // only that type, or the cast throws.
                    Point point = (System.Drawing.Point)element.points[index];
                    str += "," + point.X.ToString();
                    str += "," + point.Y.ToString();
                }
                str += ",";
            }
            return str;
        }
        #endregion
    }
}
