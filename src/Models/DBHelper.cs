/*
 * Wraps one SQLite connection to a local file and offers create, read, update, delete and clear
 * operations for three tables: users, documents and calculators. The constructor opens the file
 * and makes sure all three tables exist, so a new instance is ready to query at once. Clear
 * methods drop and recreate a table, and Logout chains all three to wipe local data. Documents are
 * written in bulk through an upsert keyed on idDocumento inside a transaction. Dispose closes the
 * connection, and does so only once.
 */
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models.Entities;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;

namespace DRARETRA.LU.Models
{
    public class DBHelper : IDisposable
    {
        /// <summary>
        /// Set after the first Dispose so that repeated calls do not close the connection again.
        /// </summary>
        private bool disposed = false;

        private readonly SQLiteConnection database;

        public DBHelper()
        {
            if (database == null)
            {
                // Opens or creates draretra.db3 in the local application data folder; in
                // sqlite-net the true argument stores DateTime values as ticks.
                database = new SQLiteConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "draretra.db3"), true);
            }
            
            // CreateTable creates each table if it is absent and otherwise adds any columns
            // missing from the mapped class, so it can run on every construction.
            database.CreateTable<User>();
            database.CreateTable<Document>();
            database.CreateTable<Calculator>();
        }


        /// <summary>
        /// Leaves all three tables empty with their current schema; each clear is independent, so
        /// their order has no effect.
        /// </summary>
        public void Logout()
        {
            ClearUser();
            ClearDocument();
            ClearCalculator();
            
        }

       /// <summary>
       ///  User
       /// </summary>
        public User GetUser()
        {
            TableQuery<User> users = database.Table<User>();

            // Returns the first row the query yields, or null when the table is empty; no ordering
            // is applied, so with several users the row returned is not fixed.
            foreach (User item in users)
            {
                return item;
            }
            return null;
        }

        public bool CreateUser(User user)
        {
            int res = database.Insert(user);

            LogMessage.Write("User created id:" + res);

            // In sqlite-net, Insert and Update return the number of affected rows, so success here
            // means that count is neither 0 nor -1.
            return (res != 0 && res != -1) ? true : false;
        }

        public bool ModifyUser(User user)
        {
            int res = database.Update(user);

            return (res != 0 && res != -1) ? true : false;
        }

        public void ClearUser()
        {
            // Dropping and recreating the table empties it in one step instead of deleting rows
            // one by one.
            database.DropTable<User>();
            database.CreateTable<User>();
        }


       /// <summary>
       /// Document
       /// </summary>
        public String GetLastUpdateDataOfDocuments()
        {
            String result = "";
            // Yields the descrizione of the single row returned, or an empty string when Document
            // has no rows; without ORDER BY, SQLite decides which row that is.
            List<Document> resultQuery = database.Query<Document>("SELECT * FROM Document LIMIT 1");
            foreach (Document st in resultQuery)
            {
                result = st.descrizione;
            }
            return result;
        }
        
        /// <summary>
        /// Ottieni tutti i documenti salvati a locale
        /// </summary>
        public List<Document> GetDocuments()
        {
            List<Document> documents = new List<Document>();

            List<Document> resultQuery = database.Query<Document>("SELECT * FROM Document");
            foreach (Document document in resultQuery)
            {
                documents.Add(document);

            }

            return documents;
        }


        /// <summary>
        /// Cerca per id il singolo documento
        /// </summary>
        public Document GetDocumentById(int idDocumento)
        {
            // Matches on the idDocumento column, not the primary key id, and returns the first
            // match or null.
            List<Document> resultQuery = database.Query<Document>("SELECT * FROM Document WHERE idDocumento = ?", idDocumento);
                foreach (Document document in resultQuery)
                {
                    return document;
                }
            return null;
        }

       
        public bool CreateDocuments(List<Document> documents)
        {
            int count = 0;
            try
            {
                // A transaction is begun here only when none is open, so an outer transaction
                // started by the caller is reused.
                if (!database.IsInTransaction)
                    database.BeginTransaction();

                foreach (var doc in documents)
                {
                    // Upsert: a document whose idDocumento is not stored yet is inserted;
                    // otherwise the stored row's primary key id is copied onto doc, so Update
                    // overwrites that row instead of matching nothing.
                    if (GetDocumentById(System.Convert.ToInt32(doc.idDocumento)) == null)
                    {
                        int res = database.Insert(doc);

                        LogMessage.Write("Document created id:" + res);
                    }
                    else
                    {
                        doc.id = GetDocumentById(System.Convert.ToInt32(doc.idDocumento)).id;
                        bool res = ModifyDocument(doc);
                    }
                    count++;
                }
            }
            finally
            {
                // Commit runs in finally, so rows written before an exception are still committed
                // and the exception then propagates.
                if (database.IsInTransaction)
                    database.Commit();
                
            }
            // count grows once for each processed document, so true means the loop reached the end
            // of the list.
            if (count == documents.Count)
            {
                return true;
            }
            return false;
        }

        public bool ModifyDocument(Document document)
        {
            int res = database.Update(document);

            return (res != 0 && res != -1) ? true : false;
        }

        public bool DeleteDocument(Document document)
        {
            int res = database.Delete(document);
            return (res != 0 && res != -1) ? true : false;
        }

        public void ClearDocument()
        {
            database.DropTable<Document>();
            database.CreateTable<Document>();
        }


        /// <summary>
        /// Calculator
        /// </summary>
        public List<Calculator> GetCalculators()
        {
            List<Calculator> calculators = new List<Calculator>();

            List<Calculator> resultQuery = database.Query<Calculator>("SELECT * FROM Calculator");

                foreach (Calculator calculator in resultQuery)
                {
                    calculators.Add(calculator);

                }
            
            return calculators;
        }
        /// <summary>
        /// Ottieni un elemento dato l'id
        /// </summary>
        /// <param name="idCalculator"></param>
        public Calculator GetCalculatorById(int idCalculator)
        {
            // Unlike GetDocumentById, this filters on the primary key column id.
            List<Calculator> resultQuery = database.Query<Calculator>("SELECT * FROM Calculator WHERE id = ?", idCalculator);
                foreach (Calculator calculator in resultQuery)
                {
                    return calculator;
                }
            
            return null;
        }

        public bool CreateCalculator(Calculator calculator)
        {
            int res = database.Insert(calculator);

            LogMessage.Write("Calculator created id:" + res);

            return (res != 0 && res != -1) ? true : false;
        }

       

        public bool ModifyCalculator(Calculator calculator)
        {
            int res = database.Update(calculator);

            return (res != 0 && res != -1) ? true : false;
        }


        public bool DeleteCalculator(Calculator calculator)
        {
            // Delete finds the row by the object's primary key, and its result follows the same
            // 0/-1 rule as the other writes.
            int res = database.Delete(calculator);
            return (res != 0 && res != -1) ? true : false;
        }

        

        public void ClearCalculator()
        {
            database.DropTable<Calculator>();
            database.CreateTable<Calculator>();
        }



        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Returns early so that a second Dispose does nothing.
            if (disposed)
                return;

            // The connection is closed only on an explicit Dispose; no finalizer is declared here,
            // so nothing happens when disposing is false.
            if (disposing)
            {
                database.Close();
            }
            disposed = true;

        }
    }
}
