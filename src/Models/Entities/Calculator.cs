/*
 * SQLite row for a calculator entry; SQLite assigns id on insert, and every other column is stored
 * as text.
 */
using SQLite;

namespace DRARETRA.LU.Models.Entities
{
    public class Calculator
    {

        [PrimaryKey]
        [AutoIncrement]
        public int id { get; set; }
        public string product { get; set; }
        public string price { get; set; }
        public string qtn { get; set; }
        public string nav { get; set; }
        public string profit { get; set; }




    }
}
