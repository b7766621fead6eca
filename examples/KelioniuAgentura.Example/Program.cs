/*
 * Seeds the Database with one row of each kind, then prints every Kelione with its Viesbutis,
 * Gidas and price. Each insert is guarded by an is* or is*Emtpy check, or by GetUzsakymasId
 * returning 0, so running the program again reuses existing rows instead of adding duplicates. The
 * order of the steps matters. The KelionesSablonas needs the Avialinija and Viesbutis ids, the
 * Kelione needs the template and Gidas ids, and the Uzsakymas needs both the Kelione and the
 * Klientas.
 */
using System;
using System.Linq;
using KelioniuAgentura.Backend;

namespace KelioniuAgentura.Example
{
    public class Program
    {
        static void Main(string[] args)
        {
            if (Database.isVadybininkas("ona@agentura.lt"))
                Console.WriteLine("El. pastas ona@agentura.lt jau uzimtas");
            else
                Database.InsertVadybininkas(new Vadybininkas { Vardas = "Ona", Pavarde = "Onaite", Adresas = "Kaunas", Telefonas = "+37060000002", Email = "ona@agentura.lt", Slaptazodis = "vadyb123" });
            if (Database.isKlientas("jonas@pastas.lt"))
                Console.WriteLine("El. pastas jonas@pastas.lt jau uzimtas");
            else
                Database.InsertKlientas(new Klientas { Vardas = "Jonas", Pavarde = "Jonaitis", Adresas = "Vilnius", Telefonas = "+37060000001", Email = "jonas@pastas.lt", Slaptazodis = "slapta123" });

            string ivestas = "slapta123";
            // GetPassword with false reads the Klientas password, while true selects the
            // Vadybininkas one, as the tests show. The result is compared with == against the
            // typed-in value.
            Console.WriteLine("Prisijungimas: " + (Database.GetPassword(false, "jonas@pastas.lt") == ivestas ? "slaptazodis teisingas" : "slaptazodis neteisingas"));

            // The block above guarantees that a Klientas with this email exists, so First() does
            // not throw here.
            Klientas klientas = Database.GetKlientas(false, true, "jonas@pastas.lt").First();
            // GetKlientas with a first flag of true lists only Klientas rows that have no
            // Vadybininkas. The assignment therefore runs once, and a rerun leaves an existing
            // link alone.
            if (Database.GetKlientas(true, false, "").Any(k => k.KlientoId == klientas.KlientoId))
                Database.AddVadToKlnt(klientas.KlientoId, Database.GetVadybininkas(true, "ona@agentura.lt").First().VadybininkoId);

            if (Database.isAvialinija("Baltijos sparnai"))
                Console.WriteLine("Avialinija Baltijos sparnai jau yra");
            else
                Database.InsertAvialinija(new Avialinija { Pavadinimas = "Baltijos sparnai" });
            if (Database.isViesbutis("Akropolis"))
                Console.WriteLine("Viesbutis Akropolis jau yra");
            else
                Database.InsertViesbutis(new Viesbutis { Salis = "Graikija", Miestas = "Atenai", Pavadinimas = "Akropolis", Adresas = "Plaka 5", Zvaigzdutes = 4 });
            if (Database.isPaslauga("Kelioniu draudimas"))
                Console.WriteLine("Paslauga Kelioniu draudimas jau yra");
            else
                Database.InsertPapildomosPaslaugos(new PapildomosPaslaugos { Pavadinimas = "Kelioniu draudimas", Kaina = 25.50m });
            // The template's foreign ids are looked up by the names seeded above. GetAvialinija
            // and GetViesbutis(false, 0) return all rows, and First(predicate) picks the match.
            if (Database.isKelionesSablonasEmtpy())
                Database.InsertKelionesSablonas(new KelionesSablonas { Salis = "Graikija", DienuTrukme = 7, GalimasKeleiviuSkaicius = 30, RekomenduojamaKaina = 650m,
                    AvialinijosId = Database.GetAvialinija().First(a => a.Pavadinimas == "Baltijos sparnai").AvialinijosId, ViesbucioId = Database.GetViesbutis(false, 0).First(v => v.Pavadinimas == "Akropolis").ViesbucioId });
            if (Database.isKelionesEmtpy())
            {
                Database.InsertGidas(new Gidas { Vardas = "Rasa", Pavarde = "Rasaite", Telefonas = "+37060000003" });
                // The template is simply the first one listed. Last() takes the final entry of the
                // full Gidas list.
                Database.InsertKelione(new Kelione { KelionesSablonoId = Database.GetKelionesSablonas(false, 0).First().KelionesSablonoId, GidoId = Database.GetGidas(false, 0).Last().GidoId,
                    PradziosData = new DateTime(2027, 6, 1), PabaigosData = new DateTime(2027, 6, 8), Kaina = 699.99m });
            }

            int kelionesId = Database.GetKelione().First().KelionesId;
            // GetUzsakymasId returns 0 when this Kelione and Klientas pair has no Uzsakymas, which
            // keeps a rerun from ordering twice.
            if (Database.GetUzsakymasId(kelionesId, klientas.KlientoId) == 0)
            {
                Database.InsertUzsakymas(new Uzsakymas { KlientoId = klientas.KlientoId, KelionesId = kelionesId });
                // The new Uzsakymas id is fetched again through the same pair lookup and linked to
                // the seeded PapildomosPaslaugos.
                Database.InsertUzsakymoPaslaugos(new UzsakymoPaslaugos { UsakymoId = Database.GetUzsakymasId(kelionesId, klientas.KlientoId),
                    PapildomosPaslaugosId = Database.GetPapildomosPaslaugos().First(p => p.Pavadinimas == "Kelioniu draudimas").PapildomosPaslaugosId });
            }

            // For each Kelione, the template is fetched by id (flag true), then the Viesbutis
            // through the template's ViesbucioId, then the Gidas by GidoId. Each First() assumes
            // the referenced row exists.
            foreach (Kelione kelione in Database.GetKelione())
            {
                KelionesSablonas sablonas = Database.GetKelionesSablonas(true, kelione.KelionesSablonoId).First();
                Viesbutis viesbutis = Database.GetViesbutis(true, sablonas.ViesbucioId).First();
                Gidas gidas = Database.GetGidas(true, kelione.GidoId).First();
                KelioneDisplayItem eilute = new KelioneDisplayItem { KelionesId = kelione.KelionesId, Viesbutis = viesbutis.Pavadinimas, Zvaigzdutes = viesbutis.Zvaigzdutes, Salis = sablonas.Salis,
                    Gidas = gidas.Vardas + " " + gidas.Pavarde, PradziosData = kelione.PradziosData, PabaigosData = kelione.PabaigosData, Kaina = kelione.Kaina };
                // ToShortDateString formats by the current culture, so the printed dates look
                // different on machines with other culture settings.
                Console.WriteLine("Kelione {0}: {1} ({2}*), {3}, gidas {4}, {5} - {6}, {7} EUR", eilute.KelionesId, eilute.Viesbutis, eilute.Zvaigzdutes, eilute.Salis,
                    eilute.Gidas, eilute.PradziosData.ToShortDateString(), eilute.PabaigosData.ToShortDateString(), eilute.Kaina);
            }
        }
    }
}
