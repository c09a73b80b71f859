using System;
using System.Globalization;

namespace ConvertJson {
    public partial class ClientServerData
    {
        /// <summary>
        /// True when the account was made (its first login, as the server keeps it) before today;
        /// an account of today, or one without a readable date, is not yet given the level map's
        /// extra elements.
        /// </summary>
        bool CheckCreateDate(string createDate){
            DateTime created;
            if(!DateTime.TryParse(createDate, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out created)){
                return false;
            }
            return created.ToLocalTime().Date < DateTime.Now.Date;
        }
    }
}
