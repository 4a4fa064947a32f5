/*
 * Runs the login-and-sync flow. ExecuteAsync sends the login check with the credentials and device
 * details. On "OK" it saves the user, downloads every listed document's content, replaces the
 * stored documents, calls the end-of-sync service and switches the app to MainPage. Failures
 * mostly go through SetMessageAsync, which shows an alert and returns to LoginPage. The HTTP calls
 * run synchronously through WSHelper.GET, so the order is fixed: login check, downloads, local
 * write, end-of-sync.
 */
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models.WebServices.Helper;
using System.Xml;
using Plugin.DeviceInfo;

namespace DRARETRA.LU.Models.WebServices
{
    public class SyncWS
    {

        /// <summary>
        /// Captured by the constructor and read only by ExecuteAsync. dataSyncDal is forwarded
        /// unchanged as query key l.
        /// </summary>
        private string username;
        private string password;
        private string idDispositivo;
        private string deviceToken;
        private string dataSyncDal;

        public SyncWS(string username, string password, string idDispositivo, string deviceToken, string dataSyncDal)
        {
            this.username = username;
            this.password = password;
            this.idDispositivo = idDispositivo;
            this.deviceToken = deviceToken;
            this.dataSyncDal = dataSyncDal;

        }
        /// <summary>
        /// Does nothing when the username or password is null or empty. Other runs end on MainPage,
        /// in SetMessageAsync, or silently, which happens when an esito outside the handled
        /// constants arrives or the end-of-sync body is empty.
        /// </summary>
        public async Task ExecuteAsync()
        {

            if (this.username != null && this.username.Length > 0 && this.password != null && this.password.Length > 0)
            {
                // Sent as targetNotifiche; it stays empty here, so key m goes out blank.
                string clienti = "";

                // leggo la stringa di parametri per il Web Service
                ControlloLoginWS controlloLoginWS = new ControlloLoginWS()
                {
                    user = this.username,
                    pass = this.password,
                    idDispositivo = this.idDispositivo,
                    piattaforma = CrossDeviceInfo.Current.Platform.ToString().ToUpper(),
                    modello = CrossDeviceInfo.Current.Model,
                    serialNumber = CrossDeviceInfo.Current.VersionNumber.ToString(),
                    sistemaOperativo = "",
                    versioneSO = CrossDeviceInfo.Current.VersionNumber.ToString(), 
                    versioneSW = CrossDeviceInfo.Current.AppVersion.ToString(),
                    impostazioni = "en-us",
                    deviceToken = this.deviceToken,
                    dataSyncDal = this.dataSyncDal,
                    targetNotifiche = clienti
                };

                // Logs the query with the password value replaced. The match uses the encoded
                // password between "&b=" and "&", which holds because key c always follows b. For
                // example, pass "p w" turns "&b=p+w&" into "&b=***&".
                LogMessage.Write("URLParameters: " + controlloLoginWS.ToString().Replace("&b=" + System.Net.WebUtility.UrlEncode(controlloLoginWS.pass) + "&", "&b=***&"));

                string URL = String.Format("{0}{1}{2}", WSHelper.BASE_URL, ControlloLoginWS.URL, controlloLoginWS.ToString());

                String result = WSHelper.GET(URL);

                // Turns a transport failure into a serialized reply with esito "ERR", so it takes
                // the same JSON path and reaches the RESPONSE_ERROR case.
                if(result == "ERR")
                {
                    result = JsonConvert.SerializeObject(new ControlloLoginResponse() { esito = ControlloLoginResponse.RESPONSE_ERROR });
                }


                // An empty body skips parsing and shows the general error.
                if (!string.IsNullOrEmpty(result))
                {

                    // A body that is not valid JSON throws out of ExecuteAsync.
                    var response = JsonConvert.DeserializeObject<ControlloLoginResponse>(result);
                    var esito = response.esito;

                    User usern;
                    
                    // An esito other than the three constants matches no case and ends the method
                    // without a message.
                    switch (esito)
                    {   
                        case ControlloLoginResponse.RESPONSE_POSITIVE:
                            DBHelper newdb = new DBHelper();
                            // Keeps the credentials used for this call plus the server's ids and
                            // dataAl; dataAl is later sent back as dataSyncAl.
                            usern = new User()
                            {

                                user = username,
                                pass = password,
                                idUtente = response.idUtente,
                                idDispositivo = response.idDispositivo,
                                dataAl = response.dataAl
                            };

                            bool resultUserCRUD = false;
                            // When a row already exists, its primary key is copied so that
                            // ModifyUser targets it; otherwise CreateUser inserts a new row.
                            User usertemp = newdb.GetUser();
                            if (usertemp==null)
                            {
                                resultUserCRUD = newdb.CreateUser(usern);
                            }
                            else
                            {
                                usern.id = usertemp.id;
                                resultUserCRUD = newdb.ModifyUser(usern);
                            }
    

                            List<Document> documents = new List<Document>();
                            // arrDocumenti must be present in an "OK" reply, because a foreach
                            // over null throws. stringaPDF is filled in later by the download
                            // loop.
                            foreach (Documenti docTemp in response.arrDocumenti)
                            {
                                documents.Add(new Document()
                                {
                                    idDocumento = docTemp.idDocumento,
                                    titolo = docTemp.titolo,
                                    descrizione =  docTemp.descrizione,
                                dataIns =  docTemp.dataIns,
                                dataMod =  docTemp.dataMod,
                                versione = docTemp.versione
                            });

                        }

                            bool resultDocumentsCRUD = false;
                            // With no documents, nothing is downloaded or cleared and this step
                            // counts as a success, so the stored documents stay as they were.
                            if (documents.Count > 0)
                            {
                                // index points at the same element as docTemp, so documents[index]
                                // and docTemp are one object.
                                int index = 0;
                                foreach (Document docTemp in documents)
                                {
                                    // Uses the device id from the login reply, not the one passed
                                    // to the constructor.
                                    GetPDFWS getPDFWS = new GetPDFWS()
                                    {
                                        user = username,
                                        pass = password,
                                        idDispositivo = usern.idDispositivo,
                                        idDocumento = docTemp.idDocumento
                                    };

                                    string getPDFURL = String.Format("{0}{1}{2}", WSHelper.BASE_URL, GetPDFWS.URL, getPDFWS.ToString());

                                    String getPDFresult = WSHelper.GET(getPDFURL);


                                    // The body is accepted only if it is not "ERR", is not empty
                                    // and starts with '<' after leading whitespace. Anything else
                                    // aborts the whole sync before any document is stored, though
                                    // the user row written above remains.
                                    if (getPDFresult != "ERR" && !string.IsNullOrEmpty(getPDFresult) && getPDFresult.TrimStart().StartsWith("<", StringComparison.Ordinal))
                                    {
                                        XmlDocument xmldoc = new XmlDocument();
                                        xmldoc.LoadXml(getPDFresult);
                                        // Takes the text of the first "string" element,
                                        // decompresses it, then removes the "idDocumento," text.
                                        // Replace removes every occurrence, not only a leading
                                        // one: with id 12, "12,ab12,c" becomes "abc".
                                        documents[index].stringaPDF = GZipManager.Decompress(
                                                                xmldoc.GetElementsByTagName("string")[0].InnerText).Replace(
                                                                docTemp.idDocumento + ",",""
                                            );



                                    }
                                    else
                                    {
                                        // Returning here skips the remaining documents, the local
                                        // write and the end-of-sync call.
                                        await SetMessageAsync("General");
                                        return;
                                    }

                                    index++;
                                }

                                index = 0;

                                // Stored documents are cleared only after every download
                                // succeeded, and then the new set is written. Its result decides
                                // whether end-of-sync is called.
                                newdb.ClearDocument();
                                resultDocumentsCRUD = newdb.CreateDocuments(documents);
                            }
                            else
                            {
                                resultDocumentsCRUD = true;

                            }

                            // End-of-sync is called only when both the user write and the document
                            // write reported success.
                            if(resultUserCRUD && resultDocumentsCRUD)
                            {
                                // dataSyncAl echoes dataAl from the login reply; the credentials
                                // equal those given to the constructor.
                                FineSincronizzazioneWS fineSincronizzazioneWS = new FineSincronizzazioneWS()
                                {
                                    user = usern.user,
                                    pass = usern.pass,
                                    idDispositivo = usern.idDispositivo,
                                    dataSyncAl = usern.dataAl,

                                };

                                DRARETRA.LU.Helper.LogMessage.Write("URLParameters FineSync: " + fineSincronizzazioneWS.ToString().Replace("&b=" + System.Net.WebUtility.UrlEncode(fineSincronizzazioneWS.pass) + "&", "&b=***&"));

                                string URLFS = String.Format("{0}{1}{2}", WSHelper.BASE_URL, FineSincronizzazioneWS.URL, fineSincronizzazioneWS.ToString());

                                String resultFS = WSHelper.GET(URLFS);

                                // A failed call becomes "KO" rather than "ERR", so it reaches the
                                // negative case and shows the general error.
                                if (resultFS == "ERR")
                                {
                                    resultFS = JsonConvert.SerializeObject(new Response.FineSincronizzazioneResponse() { esito = Response.FineSincronizzazioneResponse.RESPONSE_NEGATIVE });
                                }

                                if (!string.IsNullOrEmpty(resultFS))
                                {
                                    var responseFS = JsonConvert.DeserializeObject<Response.FineSincronizzazioneResponse>(resultFS);
                                    esito = responseFS.esito;

                                    // Uses the ControlloLoginResponse constants, whose values "OK"
                                    // and "KO" match those of FineSincronizzazioneResponse.
                                    switch (esito)
                                    {
                                        case ControlloLoginResponse.RESPONSE_POSITIVE:
                                            // Waits 300 ms on a worker task, then queues the page
                                            // switch onto the UI thread. ExecuteAsync completes
                                            // once the switch is queued, not necessarily once it
                                            // is applied.
                                            await Task.Run(async () =>
                                            {
                                        await Task.Delay(300);
                                                Device.BeginInvokeOnMainThread(() =>
                                                {
                                            Application.Current.MainPage = new MainPage();

                                                });

                                            });

                                            break;
                                        case ControlloLoginResponse.RESPONSE_NEGATIVE:
                                            await SetMessageAsync("General");

                                            break;
                                    }

                                }
                            }
                            else
                            {
                                await SetMessageAsync("General");

                            }




                            break;
                        
                        // Rejected credentials: shows the login error and returns to LoginPage.
                        case ControlloLoginResponse.RESPONSE_NEGATIVE:
                        System.Console.WriteLine("KO");
                        await SetMessageAsync("KO");

                            break;
                        
                        // Reached through the locally built "ERR" reply after a failed request, or
                        // when the server itself sends "ERR".
                        case ControlloLoginResponse.RESPONSE_ERROR:
                        System.Console.WriteLine("ERR");
                        await SetMessageAsync("General");
                        
                            break;
                    }

                }

                else
                {
                        await SetMessageAsync("General");
                    
                }

            }



        }

        /// <summary>
        /// Shows an alert on the current main page, waits for it to be dismissed, then replaces the
        /// main page with a new LoginPage. "KO" shows the credential message and "General" the
        /// generic one. Any other value does nothing.
        /// </summary>
        public async Task SetMessageAsync(string message)
        {


            switch (message)
            {
                case "KO":
                    await Application.Current.MainPage.DisplayAlert("Login Error",
                                "Invalid credentials error during login", "OK");

                    Application.Current.MainPage = new LoginPage();
                    break;
                case "General":
                    await Application.Current.MainPage.DisplayAlert("Generic Error",
                                "Generic error, retry later.", "OK");

                    Application.Current.MainPage = new LoginPage();
                    break;
            }


        }
    }
}
