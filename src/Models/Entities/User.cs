/*
 * SQLite row for the signed-in account. SyncWS inserts it when GetUser returns none, and otherwise
 * reuses the returned id to overwrite that row.
 */
using SQLite;

namespace DRARETRA.LU.Models.Entities
{
    public class User
    {

        [PrimaryKey]
        [AutoIncrement]
        public int id { get; set; }
        public string user { get; set; }
        public string pass { get; set; }
        public string idDispositivo { get; set; }
        public string idUtente { get; set; }
        public string deviceToken { get; set; }
        public string dataAl { get; set; }

    }
}
