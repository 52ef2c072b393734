using System;

namespace TeacherTerminal.Comm
{
    /// <summary>
    /// 面板收缩状态
    /// </summary>
    internal enum SpliterPanelState
    {
        Collapsed,
        Expanded
    }

    /// <summary>
    /// 折叠方向
    /// </summary>
    public enum CollapsePanel
    {
        None,
        Panel1,
        Panel2
    }
    /// <summary>
    /// 组件状态
    /// </summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused,
    }

    /// <summary>
    /// 组件角
    /// </summary>
    [Flags]
    public enum Corners
    {
        None = 0,
        TopLeft = 0x1,
        TopRight = 0x2,
        BottomLeft = 0x4,
        BottomRight = 0x8,
        All = 15
    }

    /// <summary>
    /// 定制按钮运行状态
    /// </summary>
    public enum CustomButtonState
    {
        /// <summary>
        /// Numbering starts at 1, so default(CustomButtonState) is 0 and matches none of the named
        /// states.
        /// </summary>
        Normal = 1,
        Hot = 2,
        Pressed = 3,
        Disabled = 4,
        Focused = 5
    }

    /// <summary>
    /// 箭头方向
    /// </summary>
    public enum ThumbArrowDirection
    {
        None,
        Left,
        Right,
        Up,
        Down,
        LeftRight,
        UpDown
    }

    /// <summary>
    /// 设计计时器回调
    /// </summary>
    /// <param name="userdata"></param>
    public delegate void TimeoutCaller(object userdata);
}
