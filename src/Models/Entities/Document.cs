/*
 * SQLite row for a synced document. The metadata is copied from a server Documenti entry, and
 * stringaPDF holds the decompressed content that SyncWS downloads separately.
 */
using SQLite;

namespace DRARETRA.LU.Models.Entities
{
    public class Document
    {
        [PrimaryKey]
        [AutoIncrement]
        public int id { get; set; }
        public string idDocumento { get; set; }
        public string titolo { get; set; }
        public string descrizione { get; set; }
        public string dataIns { get; set; }
        public string dataMod { get; set; }
        public string versione { get; set; }
        public string stringaPDF { get; set; }


    }
}
