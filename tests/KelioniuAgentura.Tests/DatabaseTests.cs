/*
 * xUnit tests that run Database against a SQLite file and check inserts, lookups, edits and the
 * delete rules for each kind of row. The constructor replaces kelioniu_agentura.db with a copy of
 * tuscia_agentura.db, and xUnit builds a new instance for each test. The private helpers insert
 * rows and read their ids back by a value that is unique within the test. NaujaKelione builds a
 * whole chain through NaujasSablonas, which first adds an Avialinija and a Viesbutis. Most tests
 * edit a row through an *ById call and re-read it. They then show that deleting a row still
 * referenced by another throws SQLiteException until the referencing row is gone.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using KelioniuAgentura.Backend;
using Xunit;

namespace KelioniuAgentura.Tests
{
    // Visi testai vienoje klaseje: xunit juos leidzia po viena, kiekvienas nuo tuscio pristatyto failo.
    public class DatabaseTests
    {
        /// <summary>
        /// File.Copy with overwrite set to true discards whatever the previous test left behind. If
        /// tuscia_agentura.db is absent from the working directory, the copy throws and no test
        /// body runs.
        /// </summary>
        public DatabaseTests()
        {
            File.Copy("tuscia_agentura.db", "kelioniu_agentura.db", true);
        }

        /// <summary>
        /// The password gets a k- prefix so a test can tell a Klientas password from a Vadybininkas
        /// one. Single() throws if the email was already used in this test, so each call needs a
        /// new email.
        /// </summary>
        private static int NaujasKlientas(string email)
        {
            Database.InsertKlientas(new Klientas { Vardas = "Jonas", Pavarde = "Jonaitis", Adresas = "Vilnius", Telefonas = "+37060000001", Email = email, Slaptazodis = "k-" + email });
            return Database.GetKlientas(false, true, email).Single().KlientoId;
        }

        /// <summary>
        /// Same pattern with a v- password prefix. GetVadybininkas with true filters by the email,
        /// while false with an empty string lists all rows.
        /// </summary>
        private static int NaujasVadybininkas(string email)
        {
            Database.InsertVadybininkas(new Vadybininkas { Vardas = "Ona", Pavarde = "Onaite", Adresas = "Kaunas", Telefonas = "+37060000002", Email = email, Slaptazodis = "v-" + email });
            return Database.GetVadybininkas(true, email).Single().VadybininkoId;
        }

        /// <summary>
        /// Names are derived from salis: Graikija gives Oro Graikija and Viesbutis Graikija. The
        /// ids are found again by those names and by Salis, so calling this twice with one salis in
        /// a test makes Single() throw.
        /// </summary>
        private static int NaujasSablonas(string salis)
        {
            Database.InsertAvialinija(new Avialinija { Pavadinimas = "Oro " + salis });
            Database.InsertViesbutis(new Viesbutis { Salis = salis, Miestas = "Miestas", Pavadinimas = "Viesbutis " + salis, Adresas = "Gatve 1", Zvaigzdutes = 4 });
            int avialinijosId = Database.GetAvialinija().Single(a => a.Pavadinimas == "Oro " + salis).AvialinijosId;
            int viesbucioId = Database.GetViesbutis(false, 0).Single(v => v.Pavadinimas == "Viesbutis " + salis).ViesbucioId;
            Database.InsertKelionesSablonas(new KelionesSablonas { Salis = salis, DienuTrukme = 7, GalimasKeleiviuSkaicius = 20, RekomenduojamaKaina = 650.50m, AvialinijosId = avialinijosId, ViesbucioId = viesbucioId });
            return Database.GetKelionesSablonas(false, 0).Single(s => s.Salis == salis).KelionesSablonoId;
        }

        /// <summary>
        /// Each call adds its own Gidas, so the new Kelione is found by GidoId. The price is 700,
        /// and every Kelione made here gets the same fixed start and end dates.
        /// </summary>
        private static int NaujaKelione(string salis)
        {
            int sablonoId = NaujasSablonas(salis);
            Database.InsertGidas(new Gidas { Vardas = "Gidas " + salis, Pavarde = "Gidaitis", Telefonas = "+37060000003" });
            int gidoId = Database.GetGidas(false, 0).Single(g => g.Vardas == "Gidas " + salis).GidoId;
            Database.InsertKelione(new Kelione { KelionesSablonoId = sablonoId, GidoId = gidoId, PradziosData = new DateTime(2027, 6, 1), PabaigosData = new DateTime(2027, 6, 8), Kaina = 700m });
            return Database.GetKelione().Single(k => k.GidoId == gidoId).KelionesId;
        }

        [Fact]
        public void Klientai_RegistruojamiIrRandami()
        {
            int pirmoId = NaujasKlientas("pirmas@klientas.lt");
            Database.InsertKlientas(new Klientas { Vardas = "Petras", Pavarde = "Petraitis", Adresas = "Klaipeda", Telefonas = "+37061111111", Email = "antras@klientas.lt", Slaptazodis = "slapta" });

            Assert.True(Database.isKlientas("antras@klientas.lt"));
            Assert.False(Database.isKlientas("nera@klientas.lt"));
            // Both listings return 2 because neither Klientas has a Vadybininkas yet. That means
            // the unassigned-only listing (first flag true) also sees both.
            Assert.Equal(2, Database.GetKlientas(false, false, "").Count);
            Assert.Equal(2, Database.GetKlientas(true, false, "").Count);
            Klientas antras = Database.GetKlientas(false, true, "antras@klientas.lt").Single();
            Assert.NotEqual(pirmoId, antras.KlientoId);
            Assert.Equal(new[] { "Petras", "Petraitis", "Klaipeda", "+37061111111", "antras@klientas.lt", "slapta" },
                new[] { antras.Vardas, antras.Pavarde, antras.Adresas, antras.Telefonas, antras.Email, antras.Slaptazodis });
            // A Klientas read back without an assigned Vadybininkas carries VadybininkoId 0.
            Assert.Equal(0, antras.VadybininkoId);
            // An unknown email yields an empty list rather than an exception.
            Assert.Empty(Database.GetKlientas(false, true, "nera@klientas.lt"));
        }

        [Fact]
        public void Vadybininkai_RedaguojamiIrTrinamiTikBeKlientu()
        {
            int pirmoId = NaujasVadybininkas("pirmas@vadyb.lt");
            int antroId = NaujasVadybininkas("antras@vadyb.lt");
            Assert.True(Database.isVadybininkas("pirmas@vadyb.lt"));
            Assert.False(Database.isVadybininkas("nera@vadyb.lt"));
            Assert.Equal(2, Database.GetVadybininkas(false, "").Count);

            // The assertions below treat InsertVadybininkasById as an in-place update of the row
            // with antroId. Slaptazodis keeps its stored value.
            Vadybininkas antras = Database.GetVadybininkasById(antroId);
            antras.Telefonas = "+37062222222";
            antras.Email = "naujas@vadyb.lt";
            Database.InsertVadybininkasById(antras);
            Vadybininkas pakeistas = Database.GetVadybininkasById(antroId);
            Assert.Equal(new[] { "Ona", "Onaite", "Kaunas", "+37062222222", "naujas@vadyb.lt", "v-antras@vadyb.lt" },
                new[] { pakeistas.Vardas, pakeistas.Pavarde, pakeistas.Adresas, pakeistas.Telefonas, pakeistas.Email, pakeistas.Slaptazodis });
            // The old email no longer matches, so the update replaced Email rather than adding a
            // row.
            Assert.False(Database.isVadybininkas("antras@vadyb.lt"));
            Assert.Equal(pirmoId, Database.GetVadybininkasById(pirmoId).VadybininkoId);

            int klientoId = NaujasKlientas("klientas@vadyb.lt");
            Database.AddVadToKlnt(klientoId, pirmoId);
            // HasVadybininkasKlientas is true only for the Vadybininkas the Klientas points to.
            Assert.True(Database.HasVadybininkasKlientas(pirmoId));
            Assert.False(Database.HasVadybininkasKlientas(antroId));
            // While a Klientas points at pirmoId, the database refuses the delete with
            // SQLiteException.
            Assert.Throws<SQLiteException>(() => Database.DeleteVadybininkas(pirmoId));

            // Assigning the same Klientas to antroId moves the link, which releases pirmoId for
            // deletion.
            Database.AddVadToKlnt(klientoId, antroId);
            Assert.False(Database.HasVadybininkasKlientas(pirmoId));
            Database.DeleteVadybininkas(pirmoId);
            // Single() confirms that only the Vadybininkas with antroId remains.
            Assert.Equal(antroId, Database.GetVadybininkas(false, "").Single().VadybininkoId);
        }

        [Fact]
        public void Prisijungimas_SlaptazodisIsTinkamosLenteles()
        {
            NaujasVadybininkas("tas@pats.lt");
            NaujasKlientas("tas@pats.lt");

            // One email is registered in both tables. True reads the Vadybininkas password (v-
            // prefix); false reads the Klientas one (k- prefix).
            Assert.Equal("v-tas@pats.lt", Database.GetPassword(true, "tas@pats.lt"));
            Assert.Equal("k-tas@pats.lt", Database.GetPassword(false, "tas@pats.lt"));
        }

        [Fact]
        public void KlientuiPriskiriamasVadybininkas()
        {
            int vadybininkoId = NaujasVadybininkas("vadovas@agentura.lt");
            int klientoId = NaujasKlientas("su@vadovu.lt");
            int kitoId = NaujasKlientas("be@vadovo.lt");

            Database.AddVadToKlnt(klientoId, vadybininkoId);

            Assert.Equal(vadybininkoId, Database.GetKlientas(false, true, "su@vadovu.lt").Single().VadybininkoId);
            // Once the other Klientas has been assigned, only the one without a Vadybininkas is
            // listed.
            Assert.Equal(kitoId, Database.GetKlientas(true, false, "").Single().KlientoId);
            Assert.True(Database.HasVadybininkasKlientas(vadybininkoId));
        }

        [Fact]
        public void Viesbuciai_TrinamiTikNenaudojami()
        {
            // Empty at the start because the constructor restored the empty file.
            Assert.True(Database.isViesbutisEmpty());
            int sablonoId = NaujasSablonas("Graikija");
            Database.InsertViesbutis(new Viesbutis { Salis = "Ispanija", Miestas = "Madridas", Pavadinimas = "Sol", Adresas = "Calle 2", Zvaigzdutes = 3 });
            Assert.False(Database.isViesbutisEmpty());
            Assert.True(Database.isViesbutis("Sol"));
            Assert.False(Database.isViesbutis("Luna"));
            // Two rows: the one NaujasSablonas created plus the second Viesbutis inserted above.
            Assert.Equal(2, Database.GetViesbutis(false, 0).Count);

            Viesbutis sol = Database.GetViesbutis(false, 0).Single(v => v.Pavadinimas == "Sol");
            sol.Miestas = "Barselona";
            sol.Zvaigzdutes = 5;
            Database.InsertViesbutisById(sol);
            Viesbutis pakeistas = Database.GetViesbutis(true, sol.ViesbucioId).Single();
            // Object arrays are needed because Zvaigzdutes is an int among strings. Salis and
            // Pavadinimas must keep their old values.
            Assert.Equal(new object[] { "Ispanija", "Barselona", "Sol", "Calle 2", 5 },
                new object[] { pakeistas.Salis, pakeistas.Miestas, pakeistas.Pavadinimas, pakeistas.Adresas, pakeistas.Zvaigzdutes });

            int naudojamoId = Database.GetKelionesSablonas(true, sablonoId).Single().ViesbucioId;
            // HasSablonasViesbutis is true for the template's Viesbutis and false for the unused
            // one.
            Assert.True(Database.HasSablonasViesbutis(naudojamoId));
            Assert.False(Database.HasSablonasViesbutis(sol.ViesbucioId));
            // The Viesbutis used by the template cannot be deleted until DeleteKelionesSablonas
            // removes that template.
            Assert.Throws<SQLiteException>(() => Database.DeleteViesbutis(naudojamoId));
            Database.DeleteKelionesSablonas(sablonoId);
            // Once the template is gone, HasSablonasViesbutis reports false, and the delete that
            // follows succeeds.
            Assert.False(Database.HasSablonasViesbutis(naudojamoId));
            Database.DeleteViesbutis(naudojamoId);
            Assert.Equal(sol.ViesbucioId, Database.GetViesbutis(false, 0).Single().ViesbucioId);
        }

        [Fact]
        public void Avialinijos_TrinamosTikNenaudojamos()
        {
            Assert.True(Database.isAvialinijaEmpty());
            int sablonoId = NaujasSablonas("Turkija");
            Database.InsertAvialinija(new Avialinija { Pavadinimas = "Sparnai" });
            Assert.False(Database.isAvialinijaEmpty());
            Assert.True(Database.isAvialinija("Sparnai"));
            Assert.False(Database.isAvialinija("Debesys"));

            Avialinija sparnai = Database.GetAvialinija().Single(a => a.Pavadinimas == "Sparnai");
            sparnai.Pavadinimas = "Dideli sparnai";
            Database.InsertAvialinijaById(sparnai);
            Assert.True(Database.isAvialinija("Dideli sparnai"));
            Assert.False(Database.isAvialinija("Sparnai"));
            // Still 2 rows after the rename, so InsertAvialinijaById changed the existing row
            // instead of adding one.
            Assert.Equal(2, Database.GetAvialinija().Count);

            int naudojamosId = Database.GetKelionesSablonas(true, sablonoId).Single().AvialinijosId;
            Assert.True(Database.HasSablonasAvialinija(naudojamosId));
            Assert.False(Database.HasSablonasAvialinija(sparnai.AvialinijosId));
            // Same rule as for Viesbutis: the Avialinija cannot be deleted while a
            // KelionesSablonas references it.
            Assert.Throws<SQLiteException>(() => Database.DeleteAvialinija(naudojamosId));
            Database.DeleteKelionesSablonas(sablonoId);
            Assert.False(Database.HasSablonasAvialinija(naudojamosId));
            Database.DeleteAvialinija(naudojamosId);
            // The renamed Avialinija is the only row left.
            Assert.Equal("Dideli sparnai", Database.GetAvialinija().Single().Pavadinimas);
        }

        [Fact]
        public void Gidai_TrinamiTikNevedantysKeliones()
        {
            int kelionesId = NaujaKelione("Italija");
            Database.InsertGidas(new Gidas { Vardas = "Rasa", Pavarde = "Rasaite", Telefonas = "+37063333333" });
            // Two Gidas rows: the one NaujaKelione made and the one inserted above.
            Assert.Equal(2, Database.GetGidas(false, 0).Count);

            Gidas rasa = Database.GetGidas(false, 0).Single(g => g.Vardas == "Rasa");
            rasa.Pavarde = "Rasiene";
            Database.InsertGidasById(rasa);
            Gidas pakeista = Database.GetGidas(true, rasa.GidoId).Single();
            Assert.Equal(new[] { "Rasa", "Rasiene", "+37063333333" }, new[] { pakeista.Vardas, pakeista.Pavarde, pakeista.Telefonas });

            int vedancioId = Database.GetKelione().Single().GidoId;
            Assert.True(Database.HasKelioneGidas(vedancioId));
            Assert.False(Database.HasKelioneGidas(rasa.GidoId));
            // The Gidas leading the only Kelione cannot be deleted until that Kelione is removed.
            Assert.Throws<SQLiteException>(() => Database.DeleteGidas(vedancioId));
            Database.DeleteKelione(kelionesId);
            Assert.False(Database.HasKelioneGidas(vedancioId));
            Database.DeleteGidas(vedancioId);
            // Only the second Gidas remains.
            Assert.Equal(rasa.GidoId, Database.GetGidas(false, 0).Single().GidoId);
        }

        [Fact]
        public void Sablonai_TrinamiTikNenaudojami()
        {
            Assert.True(Database.isKelionesSablonasEmtpy());
            int kelionesId = NaujaKelione("Egiptas");
            // A second template with no Kelione, which can be edited and deleted freely.
            int laisvoId = NaujasSablonas("Tunisas");
            Assert.False(Database.isKelionesSablonasEmtpy());
            Assert.Equal(2, Database.GetKelionesSablonas(false, 0).Count);

            KelionesSablonas laisvas = Database.GetKelionesSablonas(true, laisvoId).Single();
            laisvas.DienuTrukme = 10;
            laisvas.GalimasKeleiviuSkaicius = 15;
            laisvas.RekomenduojamaKaina = 899.99m;
            Database.InsertKelionesSablonasById(laisvas);
            KelionesSablonas pakeistas = Database.GetKelionesSablonas(true, laisvoId).Single();
            // Salis and both foreign ids must survive the update unchanged. The value 899.99
            // checks that the decimal price comes back exactly.
            Assert.Equal(new object[] { "Tunisas", 10, 15, 899.99m, laisvas.AvialinijosId, laisvas.ViesbucioId },
                new object[] { pakeistas.Salis, pakeistas.DienuTrukme, pakeistas.GalimasKeleiviuSkaicius, pakeistas.RekomenduojamaKaina, pakeistas.AvialinijosId, pakeistas.ViesbucioId });

            int naudojamoId = Database.GetKelione().Single().KelionesSablonoId;
            Assert.True(Database.HasKelioneSablonas(naudojamoId));
            Assert.False(Database.HasKelioneSablonas(laisvoId));
            // The template of the existing Kelione stays protected until DeleteKelione removes
            // that Kelione.
            Assert.Throws<SQLiteException>(() => Database.DeleteKelionesSablonas(naudojamoId));
            Database.DeleteKelione(kelionesId);
            Assert.False(Database.HasKelioneSablonas(naudojamoId));
            Database.DeleteKelionesSablonas(naudojamoId);
            // Only the free template is left.
            Assert.Equal(laisvoId, Database.GetKelionesSablonas(false, 0).Single().KelionesSablonoId);
        }

        [Fact]
        public void Keliones_DatosIrKainaGriztaKaipIrasytos()
        {
            Assert.True(Database.isKelionesEmtpy());
            int uzsakytosId = NaujaKelione("Kroatija");
            int kitosId = NaujaKelione("Portugalija");
            Assert.False(Database.isKelionesEmtpy());

            Kelione kita = Database.GetKelione().Single(k => k.KelionesId == kitosId);
            // The dates and the decimal price must read back equal to what NaujaKelione wrote.
            Assert.Equal(new object[] { new DateTime(2027, 6, 1), new DateTime(2027, 6, 8), 700m },
                new object[] { kita.PradziosData, kita.PabaigosData, kita.Kaina });
            kita.PradziosData = new DateTime(2027, 12, 24);
            kita.PabaigosData = new DateTime(2028, 1, 2);
            kita.Kaina = 1249.95m;
            Database.InsertKelioneById(kita);
            Kelione pakeista = Database.GetKelione().Single(k => k.KelionesId == kitosId);
            // The edited dates and price are stored, while KelionesSablonoId and GidoId stay as
            // they were.
            Assert.Equal(new object[] { new DateTime(2027, 12, 24), new DateTime(2028, 1, 2), 1249.95m, kita.KelionesSablonoId, kita.GidoId },
                new object[] { pakeista.PradziosData, pakeista.PabaigosData, pakeista.Kaina, pakeista.KelionesSablonoId, pakeista.GidoId });

            Database.InsertUzsakymas(new Uzsakymas { KlientoId = NaujasKlientas("keliautojas@klientas.lt"), KelionesId = uzsakytosId });
            Assert.True(Database.HasUzsakymasKelione(uzsakytosId));
            Assert.False(Database.HasUzsakymasKelione(kitosId));
            // A Kelione with an Uzsakymas cannot be deleted. The other one can, even though its
            // template and Gidas remain.
            Assert.Throws<SQLiteException>(() => Database.DeleteKelione(uzsakytosId));
            Database.DeleteKelione(kitosId);
            Assert.Equal(uzsakytosId, Database.GetKelione().Single().KelionesId);
        }

        [Fact]
        public void PapildomosPaslaugos_TrinamosTikNeuzsakytos()
        {
            Database.InsertPapildomosPaslaugos(new PapildomosPaslaugos { Pavadinimas = "Draudimas", Kaina = 25.50m });
            Database.InsertPapildomosPaslaugos(new PapildomosPaslaugos { Pavadinimas = "Pervezimas", Kaina = 40m });
            Assert.True(Database.isPaslauga("Draudimas"));
            Assert.False(Database.isPaslauga("Ekskursija"));

            PapildomosPaslaugos pervezimas = Database.GetPapildomosPaslaugos().Single(p => p.Pavadinimas == "Pervezimas");
            pervezimas.Pavadinimas = "Pervezimas is oro uosto";
            pervezimas.Kaina = 45.90m;
            // InsertPapildomosPaslaugosById updates the row found by PapildomosPaslaugosId, as
            // re-reading that id confirms.
            Database.InsertPapildomosPaslaugosById(pervezimas);
            PapildomosPaslaugos pakeista = Database.GetPapildomosPaslaugos().Single(p => p.PapildomosPaslaugosId == pervezimas.PapildomosPaslaugosId);
            Assert.Equal(new object[] { "Pervezimas is oro uosto", 45.90m }, new object[] { pakeista.Pavadinimas, pakeista.Kaina });

            int draudimoId = Database.GetPapildomosPaslaugos().Single(p => p.Pavadinimas == "Draudimas").PapildomosPaslaugosId;
            int klientoId = NaujasKlientas("draustas@klientas.lt");
            int kelionesId = NaujaKelione("Kipras");
            Database.InsertUzsakymas(new Uzsakymas { KlientoId = klientoId, KelionesId = kelionesId });
            // UzsakymoPaslaugos needs the Uzsakymas id, which is fetched through the Kelione and
            // Klientas pair just inserted.
            Database.InsertUzsakymoPaslaugos(new UzsakymoPaslaugos { UsakymoId = Database.GetUzsakymasId(kelionesId, klientoId), PapildomosPaslaugosId = draudimoId });
            Assert.True(Database.HasUzPapildomosPaslaugos(draudimoId));
            Assert.False(Database.HasUzPapildomosPaslaugos(pervezimas.PapildomosPaslaugosId));
            // A service linked to an Uzsakymas cannot be deleted. The unlinked one can, which
            // leaves only the first.
            Assert.Throws<SQLiteException>(() => Database.DeletePapildomosPaslaugos(draudimoId));
            Database.DeletePapildomosPaslaugos(pervezimas.PapildomosPaslaugosId);
            Assert.Equal(draudimoId, Database.GetPapildomosPaslaugos().Single().PapildomosPaslaugosId);
        }

        [Fact]
        public void Uzsakymai_RandamiPagalKlientaIrKelione()
        {
            int pirmoId = NaujasKlientas("pirmas@uzsakymas.lt");
            int antroId = NaujasKlientas("antras@uzsakymas.lt");
            int maltosId = NaujaKelione("Malta");
            int prancuzijosId = NaujaKelione("Prancuzija");
            // No Uzsakymas exists for the pair yet, so the lookup returns 0.
            Assert.Equal(0, Database.GetUzsakymasId(maltosId, pirmoId));

            Database.InsertUzsakymas(new Uzsakymas { KlientoId = pirmoId, KelionesId = maltosId });
            Database.InsertUzsakymas(new Uzsakymas { KlientoId = antroId, KelionesId = maltosId });
            Database.InsertUzsakymas(new Uzsakymas { KlientoId = pirmoId, KelionesId = prancuzijosId });
            int uzsakymoId = Database.GetUzsakymasId(maltosId, antroId);
            // Ids grow in insertion order and start above 0. With ids 1, 2 and 3, the first pair
            // must lie in 1..1 and the third must exceed 2.
            Assert.InRange(Database.GetUzsakymasId(maltosId, pirmoId), 1, uzsakymoId - 1);
            Assert.True(Database.GetUzsakymasId(prancuzijosId, pirmoId) > uzsakymoId);
            // This pair was never inserted, so 0 comes back even though both the Kelione and the
            // Klientas have other Uzsakymas rows.
            Assert.Equal(0, Database.GetUzsakymasId(prancuzijosId, antroId));

            Database.InsertPapildomosPaslaugos(new PapildomosPaslaugos { Pavadinimas = "Gidas muziejuje", Kaina = 15m });
            // Single() works because this is the only PapildomosPaslaugos in the fresh file.
            int paslaugosId = Database.GetPapildomosPaslaugos().Single().PapildomosPaslaugosId;
            Database.InsertUzsakymoPaslaugos(new UzsakymoPaslaugos { UsakymoId = uzsakymoId, PapildomosPaslaugosId = paslaugosId });
            // The service is linked to the order that the pair lookup returned, so
            // HasUzPapildomosPaslaugos now reports it as used.
            Assert.True(Database.HasUzPapildomosPaslaugos(paslaugosId));
        }
    }
}
