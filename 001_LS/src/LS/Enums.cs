namespace LS
{
    /// <summary>
    /// 绘图工具，值与 frmMain.iToolType 的工具代码一致（-1 无工具）
    /// </summary>
    public enum ToolType
    {
        None = -1,
        Select = 0,
        Freehand = 1,
        Polyline = 2,
        Pie = 3,
        Rectangle = 4,
        Move = 5
    }

    /// <summary>
    /// 读取配置结束后的通讯模式（frmMain.iCommunictionMode）
    /// </summary>
    public enum enuEachPageOperateType
    {
        EnuError = 2,   //通信建立 - 可用
        EnuWarning = 8  //实时检测
    }
}
