/*
 * Shows a result message box for a finished data operation, given the operation kind from
 * ActionType and whether it worked. The language is read from IniSettings.AppsLanguage on every
 * call, so a language switch applies to the next message. The box is modal, and the call returns
 * once it is closed.
 */
using System.Windows.Forms;

namespace SOLRINIX.Bases
{
    public class OperateStateMethod
    {
        /// <summary>
        /// 操作提示
        /// </summary>
        /// <param name="state">操作状态</param>
        /// <param name="flag">true 或 false</param>
        public static void OperateMessage(ActionType state, bool flag)
        {
            // Only Add, Edit and Delete show a message; any other state shows nothing. Text is
            // Chinese when AppsLanguage is Chinese and English otherwise. Success uses the
            // Asterisk icon, failure the Hand icon.
            switch (state)
            {
                case ActionType.Add:
                    if (flag)
                    {
                        // Message text and caption each test the language on their own; the
                        // caption is "信息" in Chinese and "Infomation" otherwise.
                        MessageBox.Show(IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "添加成功!" : "Add succeed!", IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "添加失败!" : "Add failed!", IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                // Edit and Delete follow the Add pattern, differing only in their text; a state
                // added to ActionType needs a case of its own here to get a message.
                case ActionType.Edit:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "修改成功!" : "Edit succeed!", IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "修改失败!" : "Edit failed!", IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case ActionType.Delete:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "删除成功!" : "Delete succeed!", IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "删除失败!" : "Delete failed!", IniSettings.AppsLanguage == IniSettings.LngType.CHN ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;

            }
        }
    }
}
