/*
 * Supplies the key facts page with a fixed list of title and description pairs describing a fund.
 * The constructor fills the list once through SetKeyFact, and nothing in this class changes it
 * afterwards. Assigning the KeyFacts property replaces the whole list, but no change notification
 * is raised, so a bound view would not learn of the new list through this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using DRARETRA.LU.Models;

namespace DRARETRA.LU.ViewModels
{
    public class KeyFactViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing list for KeyFacts. The constructor fills it, so it is never null after
        /// construction unless a caller assigns null.
        /// </summary>
        List<KeyFact> keyFacts;
        public List<KeyFact> KeyFacts
        {
            get { return keyFacts; }
            // Stores the new list without raising PropertyChanged, unlike the setters in
            // AddProfitViewModel and LoginViewModel.
            set
            {
                keyFacts = value;
            }
        }

        /// <summary>
        /// Sets the title first, then builds the list, so both are ready before any view reads
        /// them.
        /// </summary>
        public KeyFactViewModel()
        {
            Title = "Key Facts";
            keyFacts = SetKeyFact();
        }

        /// <summary>
        /// Builds and returns a new list on each call, and the entries keep the order written
        /// below. The titles and descriptions are plain display strings, and nothing in this class
        /// parses or validates them.
        /// </summary>
        List<KeyFact> SetKeyFact()
        {
            // Several descriptions below hold embedded "\n" breaks with "- " prefixes, so one
            // description can show as several lines in a multiline label.
            return new List<KeyFact> {
                new KeyFact {
                    // Each KeyFact needs only Title and Description; no other member is set on any
                    // entry.
                    Title = "Type of structure",
                    Description = "Open-ended SICAV-SIF"
                },
                new KeyFact {
                    Title = "Domicile",
                    Description = "Luxembourg"
                },
                new KeyFact {
                    Title = "Fund launch date",
                    Description = "1 June 2015"
                },
                new KeyFact {
                    Title = "Management Company & AIFM Investment Manager",
                    Description = "Meridian Management, Luxembourg"
                },
                new KeyFact {
                    Title = "Auditor",
                    Description = "Artemis S.A Lux"
                },
                new KeyFact {
                    Title = "Bank / Custodian",
                    Description = "B.I.L Lux"
                },
                new KeyFact {
                    Title = "Regulator",
                    Description = "Commission de Surveillance du Secteur Financier (CSSF)"
                },
                new KeyFact {
                    Title = "Geography",
                    Description = "Italy"
                },
                new KeyFact {
                    Title = "Sector",
                    Description = "Healthcare receivable with ultimate debtor Italian State"
                },
                new KeyFact {
                    Title = "Exposure",
                    Description = "Long only"
                },
                new KeyFact {
                    Title = "Target return / IRR",
                    Description = "9-11%"
                },
                new KeyFact {
                    Title = "Dividend yield target",
                    Description = "N/A"
                },
                new KeyFact {
                    Title = "Share classes",
                    Description = "- Institutional: Reference currency 1.000.000 and above \n- Participating: Eur equivalent 125.000 and above"
                },
                new KeyFact {
                    Title = "Currency",
                    Description = "- Institutional Sh Class:    EUR, USD, CHF\n- Participating Sh Class:    EUR, USD, CHF\n- Institutional Distribution Sh Class:USD.\n- Share Classes in other currencies can be setup easlily and will be full hedged."
                },
                new KeyFact {
                    Title = "Initial charges",
                    Description = "Nil"
                },
                new KeyFact {
                    Title = "Subscription",
                    Description = "Monthly"
                },
                new KeyFact {
                    Title = "Liquidity",
                    Description = "Monthly with 60 days notice"
                },
                new KeyFact {
                    Title = "Lock-up",
                    Description = "Soft lock-up with early redemption penalties paid to the fund:\n- Istitutional share Class: During Year 1: 2 %; During Year 2: 1 % of NAV\n-Participating Share Class: for Year 1: 5 %; for Year 2: 4 % of NAV; for Year 3: 3 %; for Year 4: 2 % of NAV; for Year 5: 1 % of NAV.Thereafter no redemption fee will be payable"
                },
                new KeyFact {
                    Title = "Management fee",
                    Description = "- Institutional Share Class: 1.0%\n- Participating Share Class: 2.0%"
                },
                new KeyFact {
                    Title = "Performance fee",
                    Description = "- Institutional Share Class: 20% on the excess return over 5% hurdle rate, acting as high water mark\n- Participating Share Class: 25 % on the excess return over 5 % hurdle rate, acting as high water mark"
                },
                new KeyFact {
                    Title = "Fund size",
                    Description = "Approx 50 Mios Eur"
                },
                new KeyFact {
                    Title = "Track record of Manager, Promoter et al.",
                    Description = "Sourcer and servicer active in this sector for over 15 years"
                },
                new KeyFact {
                    Title = "Paying Agent for Swiss-based Qualified Investors",
                    Description = "Società Bancaria Ticinese Bellinzona"
                },
                new KeyFact {
                    Title = "Fund status",
                    Description = "Open"
                },
                new KeyFact {
                    Title = "ISIN code",
                    Description = "- Institutional Share Class EUR (Sh class E ): LU1163678821\n- Participating Share Class EUR (Sh class A ): LU1163677005\n- Institutional Share Class USD (Sh class K ): LU1691418351\n- Participating Share Class USD (Sh class A2 ): LU1691418195 \n- Distribution Share Class USD (Sh class L ): LU1823577074 \n- Institutional Share Class CHF (Sh class SI ): LU1860676904 \n- Participating Share Class CHF (Sh class SR ): LU1860676227"
                }
            };
        }


    }
}
