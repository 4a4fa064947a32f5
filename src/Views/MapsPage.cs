/*
 * Shows a map with a pin at the geocoded address of the contact whose title it receives. The
 * constructor sets the map as the content and starts ShowContact without waiting for it. The pin
 * and the map region therefore appear only after the geocoder answers.
 */
using DRARETRA.LU.Models;
using DRARETRA.LU.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace DRARETRA.LU.Views
{
    /// <summary>
    /// A map with a pin on the address of the contact that has this title.
    /// </summary>
    public class MapsPage : ContentPage
    {
        readonly Map map = new Map();

        public MapsPage(string title)
        {
            Title = title;
            Content = map;
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
            ShowContact(title);
        }

        async void ShowContact(string title)
        {
            // If no contact has this title, Find returns null and reading contact.Address throws.
            Contact contact = new ContactViewModel().Contact.Find(c => c.Title == title);

            foreach (Position position in await new Geocoder().GetPositionsForAddressAsync(contact.Address))
            {
                map.Pins.Add(new Pin { Label = title, Address = contact.Address, Position = position });
                map.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromKilometers(1)));
                // Only the first position is used: it gets the pin, and the map centres on it with
                // a 1 km radius. If there are no positions, the map stays without a pin.
                break;
            }
        }
    }
}
