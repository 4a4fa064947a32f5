/*
 * Supplies the contact page with a fixed list of three Contact entries, each with a title,
 * address, email and phone. The constructor builds the list once through SetContact. Assigning the
 * property replaces the list but raises no change notification.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using DRARETRA.LU.Models;

namespace DRARETRA.LU.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        List<Contact> contact;
        public List<Contact> Contact
        {
            get { return contact; }
            set
            {
                contact = value;
            }
        }

        public ContactViewModel()
        {
            Title = "Contact";
            contact = SetContact();
        }

        /// <summary>
        /// Returns a new list on each call; the entries keep the order in which they are written
        /// here.
        /// </summary>
        List<Contact> SetContact()
        {
            return new List<Contact> {
                new Contact {
                    Title = "Northwind Partners",
                    Address = "1 Sample Street, 1000 Sampletown",
                    Email = "info@northwind.example",
                    Phone = "+00 000 000 001"
                },
                new Contact {
                    Title = "Meridian Fund",
                    Address = "2 Sample Avenue, 2000 Sampletown",
                    Email = "info@meridian.example",
                    Phone = "+00 000 000 002"
                },
                new Contact {
                    Title = "Bluewater Distribution",
                    Address = "3 Sample Road, 3000 Sampletown",
                    Email = "info@bluewater.example",
                    Phone = "+00 000 000 003"
                }
            };
        }

    }
}
