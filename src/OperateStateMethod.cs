using System.Windows.Forms;
using SOLRINIX.Default;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// Shows the result message after an operation.
    /// </summary>
    public class OperateStateMethod
    {
        /// <summary>
        /// 操作提示
        /// </summary>
        /// <param name="state">操作状态</param>
        /// <param name="flag">true 或 false</param>
        public static void OperateMessage(OperateState state, bool flag)
        {
            // Only Add, Edit and Del show a message; any other state shows nothing. Text is
            // Chinese when AppsLanguage is Chinese and English otherwise. Success uses the
            // Asterisk icon, failure the Hand icon.
            switch (state)
            {
                case OperateState.Add:
                    if (flag)
                    {
                        MessageBox.Show(BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "添加成功!" : "Add succeed!", BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "添加失败!" : "Add failed!", BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case OperateState.Edit:
                    if (flag)
                    {
                        MessageBox.Show(BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "修改成功!" : "Edit succeed!", BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "修改失败!" : "Edit failed!", BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case OperateState.Del:
                    if (flag)
                    {
                        MessageBox.Show(BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "删除成功!" : "Delete succeed!", BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "删除失败!" : "Delete failed!", BaseSettings.AppsLanguage == BaseSettings.LngType.Chinese ? "信息" : "Infomation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;

            }
        }
    }
}
