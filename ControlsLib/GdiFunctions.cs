/*
 * Declares static helpers and native drawing entry points shared by the ControlsLib controls.
 * GlobalClass and GlobalFunctions group static methods that take controls, pens, brushes, graphics
 * surfaces and tag-binding lists. MyGdi binds GDI functions from coredll.dll so callers can draw
 * directly on a device context through a handle. SetPointData and RTData take set-point values and
 * real-time samples. ITemplate lists the members that a bound, drawable control must expose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using SymbolFactoryDotNet;
using DataStore;

namespace ControlsLib
{
    #region GlobalClasses

    #region GlobalClass
    /// <summary>
    /// Static helpers that act on groups of controls or on a single control. Because every member
    /// is static, no instance is created.
    /// </summary>
    public class GlobalClass
    {
        /// <summary>
        /// bcCtrls is an untyped ArrayList, so its elements are whatever the caller stored there. r
        /// limits the area involved.
        /// </summary>
        public static void HideAll(ArrayList bcCtrls, Rectangle r)
        { }

        public static void ShowAll(ArrayList bcCtrls, bool bRef)
        { }

        public static void DrawTransparent(ArrayList bcCtrls, Rectangle rect)
        { }
		
        /// <summary>
        /// The Post* helpers take only the target control. PostMouseMove also takes the x and y
        /// position.
        /// </summary>
        public static void PostMouseUp(Control ctrl)
        { }
        public static void PostMouseDown(Control ctrl)
        { }

        public static void PostMouseMove(Control ctrl, int x, int y)
        { }

        public static void PostClick(Control ctrl)
        { }
    }
    #endregion
    
    #region GlobalFunctions
    /// <summary>
    /// Static drawing and tag helpers. The ref parameters let GetPen, GetBrush and GetGraphics hand
    /// a different object back to the caller.
    /// </summary>
    public class GlobalFunctions
    {
        /// <summary>
        /// 将窗体视图调整至绘图板中央
        /// </summary>
        /// <param name="pForm"></param>
        public static void CenterWindow(Form pForm)
        { }

        /// <summary>
        /// 获取笔
        /// </summary>
        /// <param name="pPen">笔</param>
        /// <param name="color">颜色</param>
        /// <param name="penWidth">笔宽度</param>
        public static void GetPen(ref Pen pPen, Color color, float penWidth)
        { }

        /// <summary>
        /// Same as the overload above, but it also takes a DashStyle for the pen's line pattern.
        /// </summary>
        public static void GetPen(ref Pen pPen, Color color, float penWidth, DashStyle pDashStyle)
        { }

        /// <summary>
        /// 获取画刷
        /// </summary>
        /// <param name="pBrush">画刷</param>
        /// <param name="color">颜色</param>
        public static void GetBrush(ref SolidBrush pBrush, Color color)
        { }

        /// <summary>
        /// 获取画布
        /// </summary>
        /// <param name="pGraphics">画布</param>
        /// <param name="pCtrl">相关联的图形对象</param>
        public static void GetGraphics(ref Graphics pGraphics, Control pCtrl)
        { }

        /// <summary>
        /// 绑定TAG
        /// </summary>
        /// <param name="pTagSrcList">Tag源数据列表</param>
        public static void BindTagSource(List<BindData> pTagSrcList, bool bPostValue)
        { }

        /// <summary>
        /// 初始化控件TAG源数据列表
        /// </summary>
        /// <param name="pCtrl">类型控件</param>
        public static void CtrlInitTagSrcLst(Control pCtrl)
        { }

        /// <summary>
        /// 绑定控件TAG
        /// </summary>
        /// <param name="pCtrl">类型控件</param>
        public static void CtrlBindTag(Control pCtrl, bool bPostValue)
        { }

        /// <summary>
        /// 取消绑定控件TAG
        /// </summary>
        /// <param name="pCtrl">类型控件</param>
        public static void CtrlUnbindTag(Control pCtrl)
        { }

        /// <summary>
        /// 调用控件方法
        /// </summary>
        /// <param name="pCtrl">类型控件</param>
        /// <param name="sFuncName">方法名称</param>
        /// <param name="param1">参数1</param>
        /// <param name="param2">参数2</param>
        public static void CallSysFunc(Control pCtrl, String sFuncName, Object param1, Object param2)
        { }

        /// <summary>
        /// 更新字符串
        /// </summary>
        /// <param name="pCtrl">类型控件</param>
        /// <param name="pStrList">字符列表</param>
        public static void UpdateStrings(Control pCtrl, List<string> pStrList)
        { }

        /// <summary>
        /// 画带有拖动手柄的选中框
        /// </summary>
        /// <param name="pGraphics">画布</param>
        /// <param name="rect">矩形</param>
        /// <param name="hlColor">高亮色</param>
        /// <param name="bFoucs">是否是聚焦状态</param>
        public static void DrawSelection(Graphics pGraphics, Rectangle rect, Color hlColor, bool bFoucs)
        { }


        /// <summary>
        /// 画3D边框
        /// </summary>
        /// <param name="pGraphics">画布</param>
        /// <param name="rect">矩形</param>
        public static void Draw3DFrame(Graphics pGraphics, Rectangle rect)
        { }

        /// <summary>
        /// Takes the target control and the key text to enter into it.
        /// </summary>
        public static void KeyInString(Control pCtrl, String keyString)
        { }
			
    }
    #endregion
    
    #region SetPointData 设定数据
    public class SetPointData
    {
        /// <summary>
        /// Write-only: no getter is declared, so callers can set this value but never read it back.
        /// </summary>
        public double SetPoint
        {
            set { }
        }

        public Color Color
        {
            set { }
        }
    }
    #endregion SetPointData

    #region RTData
    public class RTData
    {
        public void AddData(double d)
        { }

        /// <summary>
        /// The caller supplies the dataPoints buffer and the number of x-axis points, xAsixPts.
        /// </summary>
        public void GetNewPeriod(double[] dataPoints, int xAsixPts)
        { }
    } //End of RTData
    #endregion RTData

    #region MyGdi
    public partial class MyGdi
    {
        /// <summary>
        /// SetROP2 sets the raster mix mode on hDC and returns the previous mode so it can be
        /// restored. In an XOR mode, drawing the same shape twice erases it.
        /// </summary>
        [DllImport("Coredll.dll")]
        public static extern int SetROP2(System.IntPtr hDC, int nDrawMode);
        /// <summary>
        /// MoveToEx sets the current position and writes the old one into lpPoint. LineTo draws
        /// from the current position, so MoveToEx must come first.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool MoveToEx(System.IntPtr hdc, int x, int y, ref POINTAPI lpPoint);
        [DllImport("coredll.dll")]
        public static extern bool LineTo(IntPtr hdc, int nXEnd, int nYEnd);
        /// <summary>
        /// Rectangle and Ellipse outline with the pen and fill with the brush currently selected
        /// into hdc. The right and bottom coordinates are exclusive.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool Rectangle(IntPtr hdc, int nleftrect, int ntoprect, int nrightrect, int nbottomrect);
        [DllImport("coredll.dll")]
        public static extern bool Ellipse(IntPtr hdc, int nleftrect, int ntoprect, int nrightrect, int nbottomrect);
        /// <summary>
        /// CreatePen, CreateSolidBrush and CreateHatchBrush return new GDI handles that must be
        /// released with DeleteObject. Color arguments use the COLORREF layout 0x00BBGGRR, which is
        /// not the order of Color.ToArgb.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr CreatePen(int nPenStyle, int nWidth, int crColor);
        [DllImport("coredll.dll")]
        public static extern IntPtr CreateSolidBrush(int crColor);
        [DllImport("coredll.dll")]
        public static extern IntPtr CreateHatchBrush(int fnStyle, int clrref);
        /// <summary>
        /// Stock objects belong to the system, so they are not passed to DeleteObject.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr GetStockObject(int fnObject);
        /// <summary>
        /// SelectObject returns the object that was previously selected. Select that one back
        /// before deleting the created object, because an object still selected into a DC cannot be
        /// deleted.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hPen);
        [DllImport("coredll.dll")]
        public static extern Boolean DeleteObject(IntPtr hPen);
        /// <summary>
        /// 绘制虚拟Mouse光标
        /// </summary>
        /// <param name="pMousePoint">鼠标位置点</param>
        /// <param name="cursorSize">光标大小</param>
        /// <param name="pColor">颜色</param>
        /// <param name="graphics">绘图版</param>
        /// <param name="pWidth">笔宽度</param>
        public static void DrawCursor(Point pMousePoint, Rectangle cursorSize,
            Color pColor, Graphics graphics, int pWidth)
        { }

        /// <summary>
        /// 绘制文本光标。
        /// </summary>
        /// <param name="pMousePoint">文本光标坐标点。</param>
        /// <param name="cursorSize">文本光标大小。</param>
        /// <param name="graphics">绘图句柄。</param>
        public static void DrawTextCursor(Point pMousePoint, Point cursorSize,
            Graphics graphics)
        { }
    } //End of MyGdi
    #endregion

    #region MyListView
    public class MyListViewAPI
    {
        #region GetHeight
        public static void GetHeaderRect(ListView pListView)
        { }
        #endregion GetHeight

        #region DisableScrollBar
        public static void DisableScrollBar(ListView pListView)
        { }
        #endregion
    }//End of MyListViewAPI
    #endregion MyListView
    #endregion GlobalClasses

    #region CustomEvents
    /// <summary>
    /// The contract for a control that is bound to a tag and draws itself: binding data,
    /// visibility, animation, drawing and hit testing.
    /// </summary>
    public interface ITemplate
    {
        #region 属性
        string TagBinding { get; set; }
        string ControlType { get; set; }
        /// <summary>
        /// Get-only, so implementers own the list and callers can change only its contents.
        /// </summary>
        List<BindData> TagSrcList { get; }
        /// <summary>
        /// Write-only. A bound value is pushed in and is never read back through this property.
        /// </summary>
        object BindingValue { set; }
        bool Visible { get; set; }
        bool IsAlpha { get; set; }
        #endregion

        #region 方法
        void UpdateBinding(object value);
        void InitTagSrcList();
        void SetBandsCtrl();
        void DoAnimation();
        /// <summary>
        /// Draws onto a Graphics supplied by the caller, not one obtained from the control.
        /// </summary>
        void DrawInternal(Graphics gs);
        /// <summary>
        /// Returns whether the point (nX, nY) lies on the control.
        /// </summary>
        bool HitTest(int nX, int nY);
        #endregion
    }
    #endregion CustomEvents
}
