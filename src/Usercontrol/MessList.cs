using System.Windows.Forms;

namespace RenreZa.Usercontrol
{
    /// <summary>
    /// 消息列表: the alarm messages of a real-time view, added as the Virtual Panel adds them
    /// </summary>
    public class MessList : ListView
    {
        public MessList()
        {
            Dock = DockStyle.Bottom;
            Height = 110;
            MultiSelect = false;
            Sorting = SortOrder.Descending;
            View = View.List;
        }

        public void addview(int addr, int channel, string mesg)
        {
            FShow_meter.addview(this, addr, channel, mesg);
        }
    }
}
