/*
 * Maps rights levels to display names in Chinese or English and back again, using two parallel
 * name arrays indexed by the RightsType value. lng chooses the language: IniSettings.LngType.CHN
 * selects the Chinese names and any other value selects English. Input that does not match falls
 * back to Operator in both directions.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// 权限类型，与 MRightsType 的名称数组一一对应
    /// </summary>
    public enum RightsType { Super = 0, Admin, Operator, Look }

    public class MRightsType
    {
        readonly string[] STRCHN = { "超级管理员", "管理员", "操作员", "监视员" };
        readonly string[] STRENG = { "Super", "Admin", "Operator", "Look" };
        public string GetString(int type, int lng)
        {
            // An index past the end of the arrays, such as 7, is shown as Operator.
            if (type >= STRCHN.Length) type = (int)RightsType.Operator;
            switch (lng)
            {
                case (int)IniSettings.LngType.CHN: return STRCHN[type];
                default: return STRENG[type];
            }
        }
        public string GetString(RightsType type, int lng)
        {
            return GetString((int)type, lng);
        }
        public string[] GetString(int lng)
        {
            switch (lng)
            {
                case (int)IniSettings.LngType.CHN: return STRCHN;
                default: return STRENG;
            }
        }
        /// <summary>
        /// The name must match exactly, using case-sensitive equality, in the chosen language; any
        /// other name, including the same name in the other language, returns Operator.
        /// </summary>
        public RightsType GetType(string name, int lng)
        {
            switch (lng)
            {
                case (int)IniSettings.LngType.CHN:
                    for (int i = 0; i < STRCHN.Length; i++)
                    {
                        if (STRCHN[i].Equals(name)) return (RightsType)i;
                    }
                    break;
                default:
                    for (int i = 0; i < STRENG.Length; i++)
                    {
                        if (STRENG[i].Equals(name)) return (RightsType)i;
                    }
                    break;
            }
            return RightsType.Operator;
        }
        public void ListType(ref ComboBox comboBox, int lng)
        {
            // Select's index becomes Id, so each Id equals its RightsType value; for example,
            // Admin has Id 1.
            comboBox.DataSource = GetString(lng).Select((name, id) => new BaseInfo { Id = id, Name = name }).ToList();
            comboBox.ValueMember = "Id";
            comboBox.DisplayMember = "Name";
        }
    }
}
