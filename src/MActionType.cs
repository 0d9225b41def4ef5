/*
 * Maps ActionType values to display names in English or Chinese and back, choosing the table by
 * IniSettings.AppsLanguage at each call. It also shows a localized success or failure message box
 * after an action. The name tables hold five entries, matching Non through Look, so Audit and
 * Check have no name of their own: GetString turns them into the Non name and GetType never
 * returns them. ActionMessage carries its own texts and covers Add, Edit, Delete, Check and Audit.
 */
using System;
using System.Windows.Forms;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// 动作类型，前五个值与 MActionType 的名称数组一一对应
    /// </summary>
    public enum ActionType { Non = 0, Add, Edit, Delete, Look, Audit, Check }

    /// <summary>
    /// 动作枚举类
    /// </summary>
    public class MActionType
    {
        /// <summary>
        /// 中文动作枚举
        /// </summary>
        private readonly string[] STRCHN = new string[] { "无动作", "新增", "修改", "删除", "查看" };
        /// <summary>
        /// 英文动作枚举
        /// </summary>
        private readonly string[] STRENG = new string[] { "NON", "ADD", "EDIT", "DELETE", "LOOK" };

        /// <summary>
        /// 枚举到字符串转换
        /// </summary>
        /// <param name="type">枚举的位置</param>
        /// <returns>字符串</returns>
        public string GetString(int type)
        {
            // Any index at or past the table length falls back to 0, so Audit (5) or Check (6)
            // returns "NON" or "无动作". A negative index is not caught and throws
            // IndexOutOfRangeException.
            if (type >= STRCHN.Length) type = 0;
            // Only CHN selects the Chinese table; every other language value uses English.
            switch (IniSettings.AppsLanguage)
            {
                default:
                    return STRENG[type];
                case IniSettings.LngType.CHN:
                    return STRCHN[type];
            }
        }

        /// <summary>
        /// 枚举到字符串转换
        /// </summary>
        /// <param name="type">枚举</param>
        /// <returns>字符串</returns>
        public string GetString(ActionType type)
        {
            // Casts to the enum's integer value, so the mapping holds only while the enum order
            // matches the array order.
            return GetString((int)type);
        }

        /// <summary>
        /// 获取当前枚举类型的字符串结构
        /// </summary>
        /// <returns>字符串结构</returns>
        public string[] GetString()
        {
            // Returns the instance's own array field, whose order gives the index that
            // GetString(int) and GetType use for each name.
            switch (IniSettings.AppsLanguage)
            {
                default:
                    return STRENG;
                case IniSettings.LngType.CHN:
                    return STRCHN;
            }
        }

        /// <summary>
        /// 根据字符串返回枚举
        /// </summary>
        /// <param name="name">字符串</param>
        /// <returns>枚举</returns>
        public ActionType GetType(string name)
        {
            // Searches only the table for the current language, so an English name is not found
            // while CHN is active.
            switch (IniSettings.AppsLanguage)
            {
                case IniSettings.LngType.CHN:
                    for (int i = 0; i < STRCHN.Length; i++)
                    {
                        // string.Equals is exact and case-sensitive, so "add" does not match
                        // "ADD". A null name never matches, because Equals(null) returns false.
                        if (STRCHN[i].Equals(name))
                            return (ActionType)i;
                    }
                    break;
                default:
                    for (int i = 0; i < STRENG.Length; i++)
                    {
                        if (STRENG[i].Equals(name))
                            return (ActionType)i;
                    }
                    break;
            }
            // Reached for unknown or null names, giving the same result as a match on the first
            // entry.
            return ActionType.Non;
        }

        /// <summary>
        /// 动作信息
        /// </summary>
        /// <param name="type">动作</param>
        /// <param name="flag">是否成功</param>
        public static void ActionMessage(ActionType type, bool flag)
        {
            // Non and Look have no case, so nothing is shown for them. Success messages use the
            // Asterisk icon and failures the Error icon, and each text pair goes to
            // IniSettings.GetLanguageString with English first, then Chinese.
            switch (type)
            {
                case ActionType.Add:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Add succeed!", "添加成功!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Add failed!", "添加失败!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case ActionType.Edit:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Edit succeed!", "修改成功!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Edit failed!", "修改失败!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case ActionType.Delete:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Delete succeed!", "删除成功!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Delete failed!", "删除失败!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // Check and Audit get messages here even though GetString has no names for them.
                case ActionType.Check:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Check succeed!", "复核成功!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Check failed!", "复核失败!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case ActionType.Audit:
                    if (flag)
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Audit succeed!", "审核成功!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(IniSettings.GetLanguageString("Audit failed!", "审核失败!"), IniSettings.GetLanguageString("Infomation", "信息"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }
    }

}
