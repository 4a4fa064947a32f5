/*
 * JSON shape of the login check reply. esito holds one of the three constants. On "OK", SyncWS
 * reads the ids, the dataAl date and arrDocumenti, and it also builds an "ERR" reply itself when
 * WSHelper.GET fails.
 */
using System.Collections.Generic;

namespace DRARETRA.LU.Models.WebServices
{
    public class ControlloLoginResponse
    {

        public const string RESPONSE_POSITIVE = "OK";
        public const string RESPONSE_NEGATIVE = "KO";
        public const string RESPONSE_ERROR = "ERR";

        public string esito { get; set; }
        public string idUtente { get; set; }
        public string idDispositivo { get; set; }
        public string dataAl { get; set; }
        public List<Documenti> arrDocumenti { get; set; }


    }

    public class Documenti
    {
        public string idDocumento { get; set; }
        public string titolo { get; set; }
        public string descrizione { get; set; }
        public string dataIns { get; set; }
        public string dataMod { get; set; }
        public string versione { get; set; }
    }
}
