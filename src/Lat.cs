namespace SOLRINIX.Bases
{
    public class Lat
    {
        /// <summary>
        /// 卡号类型 [车牌号码 = 0,身份证 = 1,银行卡 = 2,普通卡 = 3]
        /// </summary>
        public enum IDType { CarNo = 0, IDCard = 1, CardID = 2, HexNineByte = 3 }
    }
}
