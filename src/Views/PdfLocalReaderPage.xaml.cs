/*
 * Displays a PDF by writing its bytes to a file in the app's local data folder and pointing the
 * PDF view at that file's URI. The bytes come from one of two sources. The first is a document
 * stored in the local database, decoded from Base64. The second is a resource embedded in the app
 * assembly. The file must be written before Source is set, or the viewer finds nothing.
 */
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.ViewModels;
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfLocalReaderPage : ContentPage
    {
        /// <summary>
        /// Shows a synced document (idDoc other than 0) or the PDF bundled with the app under
        /// nomefile, from a copy written to the app's local folder.
        /// </summary>
        public PdfLocalReaderPage(string nomefile, int idDoc)
        {
            InitializeComponent();
            PdfLocalReaderViewModel viewModel = new PdfLocalReaderViewModel();
            byte[] pdf;

            if (idDoc != 0)
            {
                Document document = new DBHelper().GetDocumentById(idDoc);
                viewModel.Title = document.titolo;
                // Stored documents get a file name built from their id, so each id keeps its own
                // file: id 7 gives document7.pdf.
                nomefile = "document" + idDoc + ".pdf";
                pdf = Convert.FromBase64String(document.stringaPDF);
            }
            else
            {
                viewModel.Title = nomefile;
                // nomefile must be the full manifest resource name. For an unknown name the stream
                // is null and CopyTo throws.
                using (Stream stream = GetType().Assembly.GetManifestResourceStream(nomefile))
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    pdf = memory.ToArray();
                }
            }

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), nomefile);
            // Overwrites any earlier copy with the same name, so the viewer always shows the bytes
            // loaded now.
            File.WriteAllBytes(path, pdf);

            BindingContext = viewModel;
            pdfView.Source = "file://" + path;
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
        }
    }
}
