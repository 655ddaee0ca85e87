/*
 * Declares the contract a screen control implements: a tag binding name and a list of bind data
 * through which it takes values, hooks for animation and band updates, a parent screen, drawing
 * into a Graphics, point hit testing, visibility and a group name.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ControlsLib
{
    public interface ITemplate
    {
        string TagBinding { get; set; }
        string ControlType { get; set; }
        void UpdateBinding(object value);
        List<BindData> TagSrcList { get; }
        object BindingValue { set; }
        bool BCLock { get; set; }
        void InitTagSrcList();
        void SetParent(ScreenFm Fm);
        void SetBandsCtrl();
        void DoAnimation();
        void UpdateAnimation();
        void FirstTimeUpdateBand();
        void DrawInternal(Graphics gx);
        bool HitTest(int x, int y);
        bool Visible { get; set; }
        bool IsAlpha { get; set; }
        string GroupName { get; set; }
    }
}
