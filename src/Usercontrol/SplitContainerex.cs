using System.Windows.Forms;

namespace RenreZa.Usercontrol
{
    /// <summary>
    /// 分隔容器: the Virtual Panel's split between the tree and the meters
    /// </summary>
    public class SplitContainerex : SplitContainer
    {
    }
}
