/*
 * A plain data record with Id, Name, Remark and Flag, plus string constants naming a table and its
 * matching columns.
 */
namespace SOLRINIX.Bases
{
     public class BaseInfo
    {
        #region Define Constant 定义数据表列名称常量

        public const string TABLE = "Table";
        public const string ID = "Id";
        public const string NAME = "Name";
        public const string REMARK = "Remark";
        public const string FLAG = "Flag";

        #endregion

        #region Define Variables 定义所需变量

        private int intId;
        private string strName;
        private string strRemark;
        private int intFlag;


        #endregion

        #region Define Properties 定义属性

        public int Id
        {
            get
            {
                return intId;
            }

            set
            {
                intId = value;
            }
        }

        public string Name
        {
            get
            {
                return strName;
            }

            set
            {
                strName = value;
            }
        }

        public string Remark
        {
            get
            {
                return strRemark;
            }

            set
            {
                strRemark = value;
            }
        }
        /// <summary>
        /// Flag is an int with no range enforced here; the constructor starts it at 0.
        /// </summary>
        public int Flag
        {
            get
            {
                return intFlag;
            }

            set
            {
                intFlag = value;
            }
        }
        #endregion

        #region Override ToString Method 重写ToString方法

        /// <summary>
        /// Name is returned so that lists and combo boxes showing items by ToString display the
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Define Constructed Method 定义构造方法

        /// <summary>
        /// Name and Remark start as empty strings, so a new record's ToString returns "" rather
        /// than null until Name is reassigned.
        /// </summary>
        public BaseInfo()
        {
            Id = 0;
            Name = "";
            Remark = "";
            Flag = 0;

        }

        #endregion
    }
}
