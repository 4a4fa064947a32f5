namespace DRARETRA.LU.Models.WebServices
{
    public class ControlloLoginWS
    {

        #region URL

        public static string URL = "ws01";

        #endregion URL

        #region PROPERTIES

        public string user { get; set; }
        public string pass { get; set; }
        public string idDispositivo { get; set; }
        public string piattaforma { get; set; }
        public string modello { get; set; }
        public string serialNumber { get; set; }
        public string sistemaOperativo { get; set; }
        public string versioneSO { get; set; }
        public string versioneSW { get; set; }
        public string impostazioni { get; set; }
        public string deviceToken { get; set; }
        public string dataSyncDal { get; set; }
        public string targetNotifiche { get; set; }

        #endregion PROPERTIES

        public override string ToString()
        {
            string ret = $"?a={this.user}&b={this.pass}&c={this.idDispositivo}&d={this.piattaforma}&e={this.modello}&f={this.serialNumber}&g={this.sistemaOperativo}&h={this.versioneSO}&i={this.versioneSW}&j={this.impostazioni}&k={this.deviceToken}&l={this.dataSyncDal}&m={this.targetNotifiche}";
            return ret;

        }

    }
}
