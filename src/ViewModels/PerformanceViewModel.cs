/*
 * Backs the performance page with data that is all loaded once in the constructor: a connectivity
 * snapshot, the stored document list and a last-update text, each read from a new DBHelper. The
 * setters raise no change notification.
 */
using System;

using Xamarin.Forms;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Models;
using System.Collections.Generic;
using Plugin.Connectivity;
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models.Entities;

namespace DRARETRA.LU.ViewModels
{
    public class PerformanceViewModel : BaseViewModel
    {
        bool isOffline;
        public bool IsOffline
        {
            get { return isOffline; }
            set
            {
                isOffline = value;
            }
        }

        List<Document> documents;
        public List<Document> Documents {
            get { return documents; }
            set
            {
                documents = value;
            }
        }

        string lastUpdateDocuments;
        public string LastUpdateDocuments
        {
            get { return lastUpdateDocuments; }
            set
            {
                lastUpdateDocuments = value;
            }
        }



        public PerformanceViewModel()
        {
            Title = "Performance";
            // Taken once at construction and not refreshed if connectivity changes.
            isOffline = !CrossConnectivity.Current.IsConnected;

            var dbhelper = new DBHelper();

            // Both values come from local storage, so the page has data to show even when
            // IsOffline is true.
            documents = dbhelper.GetDocuments();
            lastUpdateDocuments = dbhelper.GetLastUpdateDataOfDocuments();
        }

        /// <summary>
        /// Writes a log message and does nothing else.
        /// </summary>
        void OpenPdf_Clicked(object sender, System.EventArgs e)
        {
            LogMessage.Write("Premuto", null);
            
        }

    }
}
