/*
 * Opens or shares performance PDFs identified by a numeric document id. Opening passes the id to
 * PdfLocalReaderPage. Sharing loads the document through DBHelper, decodes its Base64 PDF and
 * writes it through the ISaveFile service. It then copies the bytes to a file named after the
 * document title in the app's personal folder, marks that copy readable and passes its path to the
 * IShare service.
 */
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerformancePage : ContentPage
    {
        public PerformancePage()
        {
            InitializeComponent();
        }

        async void AddItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new SettingsPage()));
        }


        async void OpenPdf_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            // Convert.ToInt32 also accepts a numeric string, so a parameter of "12" gives the id
            // 12.
            int idDoc = Convert.ToInt32(param);

            await Navigation.PushModalAsync(new NavigationPage(new PdfLocalReaderPage("", idDoc)));

        }


        async void SharePdf_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            int idDoc = Convert.ToInt32(param);

            DBHelper db = new DBHelper();
            var document = db.GetDocumentById(idDoc);

            ISaveFile save = DependencyService.Get<ISaveFile>();

            // The stored PDF is Base64 text; the decoded bytes are saved as the title plus .pdf,
            // and the returned path is read back below.
            string file = await save.SaveFiles(document.titolo + ".pdf", Convert.FromBase64String(document.stringaPDF));


            byte[] bytes = System.IO.File.ReadAllBytes(file);

            string externalStorageState = Android.OS.Environment.ExternalStorageState;
            string mimeType = "";

            string extension = System.IO.Path.GetExtension(file);
            switch (extension.ToLower())
            {
                case ".pdf":
                    mimeType = "application/pdf";
                    break;

                default:
                    mimeType = "*/*";
                    break;
            }

            var externalFolderFilename = Android.OS.Environment.ExternalStorageDirectory.Path + "/" + document.titolo + extension;

            var publicFolderFilename = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/" + document.titolo + extension;
            // The copy's name comes from the title and the saved file's extension, so two
            // documents with the same title overwrite each other's copy.
            System.IO.File.WriteAllBytes(publicFolderFilename, bytes);

            Java.IO.File fileup = new Java.IO.File(publicFolderFilename);
            fileup.SetReadable(true);

            file = publicFolderFilename;


            var share = DependencyService.Get<IShare>();
            await share.Show(document.titolo, document.titolo, file);
        }

    }
}
