/*
 * Drop-down property editors for enum-valued properties. Each one builds the matching type
 * converter, shows its items through DropDownProcedure, and turns the chosen index straight into
 * the enum value before handing it to MyBaseEditor.EditValue. Because of that cast, the item order
 * in each converter must match the enum's numbering. A negative index leaves the incoming value
 * unchanged.
 */
using System;
using System.ComponentModel;

using DesignTimeTool;
using LanguageTool;
using SymbolFactoryDotNet;
using System.Drawing.Design;
using GlobalLib;
using System.Windows.Forms.Design;
using DataStore;

namespace ControlsLib
{
    public class SliderElementsPositionEditor : MyBaseEditor
    {

        /// <summary>
        /// Example: choosing the third item gives index 2, so value becomes
        /// (SliderElementsPosition)2 whatever that item's text says.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int index;
            SliderElementsPositionConverter cvt = new SliderElementsPositionConverter();
            index = this.DropDownProcedure(provider, this.GetTypeItems(cvt));
            // A negative index passes the original value to the base unchanged.
            if (index >= 0)
            {
                value = (SliderElementsPosition)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class PointerTypeEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            PointerTypeConverter cvt = new PointerTypeConverter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                value = (PointerType)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class BarDirectsEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            BarDirectsConverter cvt = new BarDirectsConverter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                // The converter is BarDirectsConverter but the value is BarBox.Directs, so that
                // converter's item order must follow BarBox.Directs.
                value = (BarBox.Directs)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class ScaleDirectsEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ScaleDirectsConverter cvt = new ScaleDirectsConverter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                value = (Scale.Directs)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class HistTrendDirectsEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            HistTrendDirectsConverter cvt = new HistTrendDirectsConverter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                // HistTrendDirectsConverter's items map by position onto TrendBase.Directs.
                value = (TrendBase.Directs)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class ZoomModesEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ZoomModesConverter cvt = new ZoomModesConverter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                // ZoomModesConverter's items map by position onto TrendBase.ZoomModes.
                value = (TrendBase.ZoomModes)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class ScreenTypesEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ScreenTypesConverter cvt = new ScreenTypesConverter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                // ScreenTypesConverter's items map by position onto ScreenFm.ScreenTypes.
                value = (ScreenFm.ScreenTypes)index;
            }
            return base.EditValue(context, provider, value);
        }
    }

    public class MyImageLayoutEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MyImageLayoutConveter cvt = new MyImageLayoutConveter();
            int index = this.DropDownProcedure(provider, GetTypeItems(cvt));
            if (index >= 0)
            {
                // MyImageLayoutConveter's items map by position onto PictureBox.ImageLayouts.
                value = (PictureBox.ImageLayouts)index;
            }
            return base.EditValue(context, provider, value);
        }
    }
}
