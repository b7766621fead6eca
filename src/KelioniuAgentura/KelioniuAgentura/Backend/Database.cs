/*
 * Reads and writes the travel agency's records in a local SQLite database file: clients, managers,
 * guides, airlines, hotels, trip templates, trips, extra services, orders and the services
 * attached to orders. Every method opens its own connection, runs one statement, turns any result
 * rows into model objects, and disposes the connection, so the only state the methods share is the
 * database file. Writes bind their values as named parameters, while reads, checks and deletes
 * filtered by id put the integer straight into the SQL text. InsertUzsakymas returns no key, so a
 * caller that wants to attach services must first read the order's id back with GetUzsakymasId and
 * then call InsertUzsakymoPaslaugos. The Has* methods report whether other rows still reference an
 * id, and the is*Empty methods report whether a table has no rows at all.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;

namespace KelioniuAgentura.Backend
{
    /// <summary>
    /// Has no fields and holds no open connection between calls. Each method repeats the same
    /// literal connection string, so moving or renaming the database file means changing it in
    /// every method.
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// Adds one client row built from the object's properties. The new row's key is not read
        /// back, so the passed object's id property is not set by this call.
        /// </summary>
        public static void InsertKlientas(Klientas klientas)
        {
            // The data source is a relative file name, so SQLite resolves it against the process's
            // current working directory. A different working directory means a different database
            // file.
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                // The command is created before the connection is opened, but it must not run
                // until Open has finished. Only the command's text and parameters are set in
                // between.
                connection.Open();
                // Each @name in the VALUES list is filled by the AddWithValue call with the same
                // name below. Adding a column means adding it in the column list, in VALUES and as
                // a parameter, or the statement fails when it runs.
                command.CommandText = @"INSERT INTO Klientas(vardas, pavarde, adresas, telefonas, email, slaptazodis)" +
                    @"VALUES (@vardas, @pavarde, @adresas, @telefonas, @email, @slaptazodis)";
                command.Parameters.AddWithValue("@vardas", klientas.Vardas);
                command.Parameters.AddWithValue("@pavarde", klientas.Pavarde);
                command.Parameters.AddWithValue("@adresas", klientas.Adresas);
                command.Parameters.AddWithValue("@telefonas", klientas.Telefonas);
                command.Parameters.AddWithValue("@email", klientas.Email);
                command.Parameters.AddWithValue("@slaptazodis", klientas.Slaptazodis);

                // Prepare compiles the statement with its parameters bound before it runs. Each
                // call runs only once, so the prepared statement is not reused after this.
                command.Prepare();

                // The count of affected rows that ExecuteNonQuery returns is discarded. A
                // constraint failure surfaces as an exception that leaves this method through the
                // using block, which still disposes the connection.
                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one trip template. The airline and hotel ids are stored as given, and this method
        /// does not check that those rows exist.
        /// </summary>
        public static void InsertKelionesSablonas(KelionesSablonas sablonas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Keliones_Sablonas(salis, dienu_trukme, galimas_keleiviu_skaicius, rekomenduojama_kaina, avialinijos_id, viesbucio_id)" +
                    @"VALUES (@salis, @dienu_trukme, @galimas_keleiviu_skaicius, @rekomenduojama_kaina, @avialinijos_id, @viesbucio_id)";
                command.Parameters.AddWithValue("@salis", sablonas.Salis);
                command.Parameters.AddWithValue("@dienu_trukme", sablonas.DienuTrukme);
                command.Parameters.AddWithValue("@galimas_keleiviu_skaicius", sablonas.GalimasKeleiviuSkaicius);
                command.Parameters.AddWithValue("@rekomenduojama_kaina", sablonas.RekomenduojamaKaina);
                command.Parameters.AddWithValue("@avialinijos_id", sablonas.AvialinijosId);
                command.Parameters.AddWithValue("@viesbucio_id", sablonas.ViesbucioId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Despite the Insert prefix, this runs an UPDATE. It overwrites every column of the
        /// template whose keliones_sablono_id equals the object's KelionesSablonoId.
        /// </summary>
        public static void InsertKelionesSablonasById(KelionesSablonas sablonas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"UPDATE Keliones_Sablonas SET salis=@salis, dienu_trukme=@dienu_trukme, galimas_keleiviu_skaicius=@galimas_keleiviu_skaicius, " +
                    "rekomenduojama_kaina=@rekomenduojama_kaina, avialinijos_id=@avialinijos_id, viesbucio_id=@viesbucio_id WHERE keliones_sablono_id=@keliones_sablono_id";
                command.Parameters.AddWithValue("@salis", sablonas.Salis);
                command.Parameters.AddWithValue("@dienu_trukme", sablonas.DienuTrukme);
                command.Parameters.AddWithValue("@galimas_keleiviu_skaicius", sablonas.GalimasKeleiviuSkaicius);
                command.Parameters.AddWithValue("@rekomenduojama_kaina", sablonas.RekomenduojamaKaina);
                command.Parameters.AddWithValue("@avialinijos_id", sablonas.AvialinijosId);
                command.Parameters.AddWithValue("@viesbucio_id", sablonas.ViesbucioId);
                // The id is used only in the WHERE clause. If no row has this id, the UPDATE
                // changes zero rows and the method returns without any error.
                command.Parameters.AddWithValue("@keliones_sablono_id", sablonas.KelionesSablonoId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one trip. Both dates are stored as culture-formatted text rather than as date
        /// values.
        /// </summary>
        public static void InsertKelione(Kelione kelione)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Kelione(keliones_sablono_id, gido_id, pradzios_data, pabaigos_data, kaina) " +
                    @"VALUES (@keliones_sablono_id, @gido_id, @pradzios_data, @pabaigos_data, @kaina)";
                command.Parameters.AddWithValue("@keliones_sablono_id", kelione.KelionesSablonoId);
                command.Parameters.AddWithValue("@gido_id", kelione.GidoId);
                // ToShortDateString drops the time of day and formats the date with the current
                // culture. GetKelione parses it back with DateTime.Parse, so reading depends on a
                // culture that can parse the format that was written.
                command.Parameters.AddWithValue("@pradzios_data", kelione.PradziosData.ToShortDateString());
                command.Parameters.AddWithValue("@pabaigos_data", kelione.PabaigosData.ToShortDateString());
                command.Parameters.AddWithValue("@kaina", kelione.Kaina);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Runs an UPDATE that rewrites all columns of the trip whose keliones_id matches. The
        /// dates are formatted the same way as in InsertKelione, so both paths store the same text
        /// layout.
        /// </summary>
        public static void InsertKelioneById(Kelione kelione)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"UPDATE Kelione SET keliones_sablono_id=@keliones_sablono_id, gido_id=@gido_id, pradzios_data=@pradzios_data, pabaigos_data=@pabaigos_data, kaina=@kaina WHERE keliones_id=@keliones_id";
                command.Parameters.AddWithValue("@keliones_sablono_id", kelione.KelionesSablonoId);
                command.Parameters.AddWithValue("@gido_id", kelione.GidoId);
                command.Parameters.AddWithValue("@pradzios_data", kelione.PradziosData.ToShortDateString());
                command.Parameters.AddWithValue("@pabaigos_data", kelione.PabaigosData.ToShortDateString());
                command.Parameters.AddWithValue("@kaina", kelione.Kaina);
                command.Parameters.AddWithValue("@keliones_id", kelione.KelionesId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one guide with name, surname and phone. Trips refer to guides through gido_id,
        /// which HasKelioneGidas checks.
        /// </summary>
        public static void InsertGidas(Gidas gidas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Gidas(vardas, pavarde, telefonas)" +
                    @"VALUES (@vardas, @pavarde, @telefonas)";
                command.Parameters.AddWithValue("@vardas", gidas.Vardas);
                command.Parameters.AddWithValue("@pavarde", gidas.Pavarde);
                command.Parameters.AddWithValue("@telefonas", gidas.Telefonas);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Runs an UPDATE that overwrites name, surname and phone of the guide with the object's
        /// GidoId. No rows change if the id is absent.
        /// </summary>
        public static void InsertGidasById(Gidas gidas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"UPDATE Gidas SET vardas=@vardas, pavarde=@pavarde, telefonas=@telefonas WHERE gido_id=@gido_id";
                command.Parameters.AddWithValue("@vardas", gidas.Vardas);
                command.Parameters.AddWithValue("@pavarde", gidas.Pavarde);
                command.Parameters.AddWithValue("@telefonas", gidas.Telefonas);
                command.Parameters.AddWithValue("@gido_id", gidas.GidoId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one link row that pairs an order id with an extra-service id. An order with several
        /// services needs one call per service. The order id usually comes from GetUzsakymasId,
        /// because InsertUzsakymas does not return it.
        /// </summary>
        public static void InsertUzsakymoPaslaugos(UzsakymoPaslaugos pslg)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Uzsakymo_Paslaugos(uzsakymo_id, papildomos_paslaugos_id)" +
                    @"VALUES (@uzsakymo_id, @papildomos_paslaugos_id)";
                command.Parameters.AddWithValue("@uzsakymo_id", pslg.UsakymoId);
                command.Parameters.AddWithValue("@papildomos_paslaugos_id", pslg.PapildomosPaslaugosId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one airline, which has only a name column here. isAvialinija can be used beforehand
        /// to see whether the same name already exists.
        /// </summary>
        public static void InsertAvialinija(Avialinija avialinija)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Avialinija(pavadinimas)" +
                    @"VALUES (@pavadinimas)";
                command.Parameters.AddWithValue("@pavadinimas", avialinija.Pavadinimas);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Runs an UPDATE that renames the airline whose avialinijos_id matches the object's
        /// AvialinijosId.
        /// </summary>
        public static void InsertAvialinijaById(Avialinija avialinija)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"UPDATE Avialinija SET pavadinimas=@pavadinimas WHERE avialinijos_id=@avialinijos_id";
                command.Parameters.AddWithValue("@pavadinimas", avialinija.Pavadinimas);
                command.Parameters.AddWithValue("@avialinijos_id", avialinija.AvialinijosId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one order that links a client to a trip. The generated uzsakymo_id is not returned;
        /// GetUzsakymasId looks it up again by the same two ids.
        /// </summary>
        public static void InsertUzsakymas(Uzsakymas uzsakymas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Uzsakymas(kliento_id, keliones_id)" +
                    @"VALUES (@kliento_id, @keliones_id)";
                command.Parameters.AddWithValue("@kliento_id", uzsakymas.KlientoId);
                command.Parameters.AddWithValue("@keliones_id", uzsakymas.KelionesId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one extra service with a name and a price. isPaslauga compares names and can be
        /// used to check for duplicates first.
        /// </summary>
        public static void InsertPapildomosPaslaugos(PapildomosPaslaugos paslaugos)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Papildomos_Paslaugos(pavadinimas, kaina)" +
                    @"VALUES (@pavadinimas, @kaina)";
                command.Parameters.AddWithValue("@pavadinimas", paslaugos.Pavadinimas);
                command.Parameters.AddWithValue("@kaina", paslaugos.Kaina);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Runs an UPDATE that changes the name and price of the extra service with the matching
        /// papildomos_paslaugos_id.
        /// </summary>
        public static void InsertPapildomosPaslaugosById(PapildomosPaslaugos paslaugos)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"UPDATE Papildomos_Paslaugos SET pavadinimas=@pavadinimas, kaina=@kaina WHERE papildomos_paslaugos_id=@papildomos_paslaugos_id";
                command.Parameters.AddWithValue("@pavadinimas", paslaugos.Pavadinimas);
                command.Parameters.AddWithValue("@kaina", paslaugos.Kaina);
                command.Parameters.AddWithValue("@papildomos_paslaugos_id", paslaugos.PapildomosPaslaugosId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one hotel with country, city, name, address and star count.
        /// </summary>
        public static void InsertViesbutis(Viesbutis viesbutis)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Viesbutis(salis, miestas, pavadinimas, adresas, zvaigzdutes)" +
                    @"VALUES (@salis, @miestas, @pavadinimas, @adresas, @zvaigzdutes)";
                command.Parameters.AddWithValue("@salis", viesbutis.Salis);
                command.Parameters.AddWithValue("@miestas", viesbutis.Miestas);
                command.Parameters.AddWithValue("@pavadinimas", viesbutis.Pavadinimas);
                command.Parameters.AddWithValue("@adresas", viesbutis.Adresas);
                command.Parameters.AddWithValue("@zvaigzdutes", viesbutis.Zvaigzdutes);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Runs an UPDATE that overwrites all descriptive columns of the hotel with the object's
        /// ViesbucioId.
        /// </summary>
        public static void InsertViesbutisById(Viesbutis viesbutis)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                // The string literal is split in two, and the second piece starts with a comma, so
                // the SET list stays valid when the two pieces are joined.
                command.CommandText = @"UPDATE Viesbutis SET salis=@salis, miestas=@miestas" +
                    ", pavadinimas=@pavadinimas, adresas=@adresas, zvaigzdutes=@zvaigzdutes WHERE viesbucio_id=@viesbucio_id";
                command.Parameters.AddWithValue("@salis", viesbutis.Salis);
                command.Parameters.AddWithValue("@miestas", viesbutis.Miestas);
                command.Parameters.AddWithValue("@pavadinimas", viesbutis.Pavadinimas);
                command.Parameters.AddWithValue("@adresas", viesbutis.Adresas);
                command.Parameters.AddWithValue("@zvaigzdutes", viesbutis.Zvaigzdutes);
                command.Parameters.AddWithValue("@viesbucio_id", viesbutis.ViesbucioId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Adds one manager. The row has the same column set as a client row, and the password
        /// column receives whatever string the object holds.
        /// </summary>
        public static void InsertVadybininkas(Vadybininkas vadybininkas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"INSERT INTO Vadybininkas(vardas, pavarde, adresas, telefonas, email, slaptazodis)" +
                    @"VALUES (@vardas, @pavarde, @adresas, @telefonas, @email, @slaptazodis)";
                command.Parameters.AddWithValue("@vardas", vadybininkas.Vardas);
                command.Parameters.AddWithValue("@pavarde", vadybininkas.Pavarde);
                command.Parameters.AddWithValue("@adresas", vadybininkas.Adresas);
                command.Parameters.AddWithValue("@telefonas", vadybininkas.Telefonas);
                command.Parameters.AddWithValue("@email", vadybininkas.Email);
                command.Parameters.AddWithValue("@slaptazodis", vadybininkas.Slaptazodis);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Runs an UPDATE that rewrites every column, including the password, for the manager with
        /// the object's VadybininkoId. A caller that changes only one field must therefore pass all
        /// the other current values as well.
        /// </summary>
        public static void InsertVadybininkasById(Vadybininkas vadybininkas)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = @"UPDATE Vadybininkas SET vardas = @vardas, pavarde = @pavarde, " +
                    "adresas=@adresas, telefonas=@telefonas, email=@email, slaptazodis=@slaptazodis WHERE vadybininko_id=@vadybininko_id";
                command.Parameters.AddWithValue("@vardas", vadybininkas.Vardas);
                command.Parameters.AddWithValue("@pavarde", vadybininkas.Pavarde);
                command.Parameters.AddWithValue("@adresas", vadybininkas.Adresas);
                command.Parameters.AddWithValue("@telefonas", vadybininkas.Telefonas);
                command.Parameters.AddWithValue("@email", vadybininkas.Email);
                command.Parameters.AddWithValue("@slaptazodis", vadybininkas.Slaptazodis);
                command.Parameters.AddWithValue("@vadybininko_id", vadybininkas.VadybininkoId);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Returns one manager by id. If no row matches, the result is a freshly constructed
        /// Vadybininkas whose properties keep their defaults, not null, so callers cannot detect
        /// "not found" by a null check.
        /// </summary>
        public static Vadybininkas GetVadybininkasById(int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                // The id is an int, so string.Format can only insert digits and an optional minus
                // sign into the query, for example id 7 gives "... vadybininko_id = 7".
                string stm = string.Format("SELECT * FROM Vadybininkas WHERE vadybininko_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();
                Vadybininkas loginVad = new Vadybininkas();

                // Every matching row overwrites the same object. On a primary key at most one row
                // is expected, but if several matched, the last one read would win.
                while (reader.Read())
                {
                    loginVad.VadybininkoId = reader.GetInt32(reader.GetOrdinal("vadybininko_id"));
                    loginVad.Vardas = reader.GetString(reader.GetOrdinal("vardas"));
                    loginVad.Pavarde = reader.GetString(reader.GetOrdinal("pavarde"));
                    loginVad.Adresas = reader.GetString(reader.GetOrdinal("adresas"));
                    loginVad.Telefonas = reader.GetString(reader.GetOrdinal("telefonas"));
                    loginVad.Email = reader.GetString(reader.GetOrdinal("email"));
                    loginVad.Slaptazodis = reader.GetString(reader.GetOrdinal("slaptazodis"));
                }
                reader.Close();
                connection.Close();

                return loginVad;
            }
        }

        /// <summary>
        /// Returns every manager when byMail is false, and the email argument is then ignored. When
        /// byMail is true, it returns only managers whose email equals the argument exactly.
        /// </summary>
        public static List<Vadybininkas> GetVadybininkas(bool byMail, string email)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = "";
                if (!byMail)
                {
                    stm = "SELECT * FROM Vadybininkas";
                }
                else
                {
                    stm = "SELECT * FROM Vadybininkas WHERE email = @email";
                }
                var command = new SQLiteCommand(stm, connection);
                // The @email parameter is added only in the branch whose SQL contains it. A null
                // email is replaced so the parameter is bound to a string value.
                if (byMail)
                    command.Parameters.AddWithValue("@email", email ?? "");
                SQLiteDataReader reader = command.ExecuteReader();
                List<Vadybininkas> vadybininkai = new List<Vadybininkas>();

                while (reader.Read())
                {
                    Vadybininkas vad = new Vadybininkas();
                    vad.VadybininkoId = reader.GetInt32(reader.GetOrdinal("vadybininko_id"));
                    vad.Vardas = reader.GetString(reader.GetOrdinal("vardas"));
                    vad.Pavarde = reader.GetString(reader.GetOrdinal("pavarde"));
                    vad.Adresas = reader.GetString(reader.GetOrdinal("adresas"));
                    vad.Telefonas = reader.GetString(reader.GetOrdinal("telefonas"));
                    vad.Email = reader.GetString(reader.GetOrdinal("email"));
                    vad.Slaptazodis = reader.GetString(reader.GetOrdinal("slaptazodis"));

                    vadybininkai.Add(vad);
                }

                reader.Close();
                connection.Close();

                return vadybininkai;
            }
        }

        /// <summary>
        /// Returns clients under one of three filters. beVadybininko selects clients with no
        /// manager assigned, byMail selects an exact email match, and with both flags false every
        /// client is returned.
        /// </summary>
        public static List<Klientas> GetKlientas(bool beVadybininko, bool byMail, string email)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = "";
                // beVadybininko is checked first, so with both flags true the email filter is
                // skipped. For example, (true, true, "x") returns unassigned clients regardless of
                // email.
                if (beVadybininko)
                {
                    stm = "SELECT * FROM Klientas WHERE vadybininko_id IS NULL";
                }
                else if (byMail)
                {
                    stm = "SELECT * FROM Klientas WHERE email = @email";
                }
                else
                {
                    stm  = "SELECT * FROM Klientas";
                }
                    
                var command = new SQLiteCommand(stm, connection);
                // This condition is true only in the same case that chose the email query above,
                // so a parameter is never bound to a query that has no @email in it.
                if (!beVadybininko && byMail)
                    command.Parameters.AddWithValue("@email", email ?? "");
                SQLiteDataReader reader = command.ExecuteReader();
                List<Klientas> klientai = new List<Klientas>();

                while (reader.Read())
                {
                    Klientas klnt = new Klientas();
                    klnt.KlientoId = reader.GetInt32(reader.GetOrdinal("kliento_id"));
                    klnt.Vardas = reader.GetString(reader.GetOrdinal("vardas"));
                    klnt.Pavarde = reader.GetString(reader.GetOrdinal("pavarde"));
                    klnt.Adresas = reader.GetString(reader.GetOrdinal("adresas"));
                    klnt.Telefonas = reader.GetString(reader.GetOrdinal("telefonas"));
                    klnt.Email = reader.GetString(reader.GetOrdinal("email"));
                    klnt.Slaptazodis = reader.GetString(reader.GetOrdinal("slaptazodis"));
                    // A NULL manager column reads as DBNull, so the as-cast yields null and the
                    // property falls back to 0. Callers see 0 for "no manager" rather than a null.
                    klnt.VadybininkoId = reader[reader.GetOrdinal("vadybininko_id")] as int? ?? default(int);

                    klientai.Add(klnt);
                }

                reader.Close();
                connection.Close();

                return klientai;
            }
        }

        /// <summary>
        /// With byId false, every hotel is returned and id is ignored. With byId true, the list
        /// holds at most the hotel with that id, or is empty if there is none.
        /// </summary>
        public static List<Viesbutis> GetViesbutis(bool byId, int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = "";
                if (!byId)
                    stm = "SELECT * FROM Viesbutis";
                else
                    stm = string.Format("SELECT * FROM Viesbutis WHERE viesbucio_id = {0}", id);

                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();
                List<Viesbutis> viesbuciai = new List<Viesbutis>();

                while (reader.Read())
                {
                    Viesbutis vies = new Viesbutis();
                    vies.ViesbucioId = reader.GetInt32(reader.GetOrdinal("viesbucio_id"));
                    vies.Salis = reader.GetString(reader.GetOrdinal("salis"));
                    vies.Miestas = reader.GetString(reader.GetOrdinal("miestas"));
                    vies.Pavadinimas = reader.GetString(reader.GetOrdinal("pavadinimas"));
                    vies.Adresas = reader.GetString(reader.GetOrdinal("adresas"));
                    vies.Zvaigzdutes = reader.GetInt32(reader.GetOrdinal("zvaigzdutes"));

                    viesbuciai.Add(vies);
                }

                // The list is returned without an explicit Close. The using block disposes the
                // connection on the way out.
                return viesbuciai;
            }
        }

        /// <summary>
        /// Loads trip templates, either all of them or, with byId true, only the one with the given
        /// id. An unknown id gives an empty list.
        /// </summary>
        public static List<KelionesSablonas> GetKelionesSablonas(bool byId, int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = "";
                if (!byId)
                    stm = "SELECT * FROM Keliones_Sablonas";
                else
                    stm = string.Format("SELECT * FROM Keliones_Sablonas WHERE keliones_sablono_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();
                List<KelionesSablonas> sablonai = new List<KelionesSablonas>();

                while (reader.Read())
                {
                    KelionesSablonas val = new KelionesSablonas();
                    val.KelionesSablonoId = reader.GetInt32(reader.GetOrdinal("keliones_sablono_id"));
                    val.Salis = reader.GetString(reader.GetOrdinal("salis"));
                    val.DienuTrukme = reader.GetInt32(reader.GetOrdinal("dienu_trukme"));
                    val.GalimasKeleiviuSkaicius = reader.GetInt32(reader.GetOrdinal("galimas_keleiviu_skaicius"));
                    // The price column is read as decimal, which matches the decimal value that
                    // InsertKelionesSablonas binds for rekomenduojama_kaina.
                    val.RekomenduojamaKaina = reader.GetDecimal(reader.GetOrdinal("rekomenduojama_kaina"));
                    val.ViesbucioId = reader.GetInt32(reader.GetOrdinal("viesbucio_id"));
                    val.AvialinijosId = reader.GetInt32(reader.GetOrdinal("avialinijos_id"));

                    sablonai.Add(val);
                }

                return sablonai;
            }
        }

        /// <summary>
        /// Returns every airline row as id and name. It takes no filter, and isAvialinija scans
        /// this list.
        /// </summary>
        public static List<Avialinija> GetAvialinija()
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                var command = new SQLiteCommand("SELECT * FROM Avialinija", connection);
                SQLiteDataReader reader = command.ExecuteReader();
                List<Avialinija> avialinijos = new List<Avialinija>();

                while (reader.Read())
                {
                    Avialinija val = new Avialinija();
                    val.AvialinijosId = reader.GetInt32(reader.GetOrdinal("avialinijos_id"));
                    val.Pavadinimas = reader.GetString(reader.GetOrdinal("pavadinimas"));

                    avialinijos.Add(val);
                }

                return avialinijos;
            }
        }

        /// <summary>
        /// Loads guides, either all of them or only the one whose gido_id matches when byId is
        /// true.
        /// </summary>
        public static List<Gidas> GetGidas(bool byId, int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = "";
                if (!byId)
                    stm = "SELECT * FROM Gidas";
                else
                    stm = string.Format("SELECT * FROM Gidas WHERE gido_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();
                List<Gidas> gidai = new List<Gidas>();

                while (reader.Read())
                {
                    Gidas gidas = new Gidas();
                    gidas.GidoId = reader.GetInt32(reader.GetOrdinal("gido_id"));
                    gidas.Vardas = reader.GetString(reader.GetOrdinal("vardas"));
                    gidas.Pavarde = reader.GetString(reader.GetOrdinal("pavarde"));
                    gidas.Telefonas = reader.GetString(reader.GetOrdinal("telefonas"));

                    gidai.Add(gidas);
                }

                return gidai;
            }
        }

        /// <summary>
        /// Returns every extra service with its id, name and decimal price. isPaslauga scans this
        /// list by name.
        /// </summary>
        public static List<PapildomosPaslaugos> GetPapildomosPaslaugos()
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                var command = new SQLiteCommand("SELECT * FROM Papildomos_Paslaugos", connection);
                SQLiteDataReader reader = command.ExecuteReader();
                List<PapildomosPaslaugos> paslaugos = new List<PapildomosPaslaugos>();

                while (reader.Read())
                {
                    PapildomosPaslaugos val = new PapildomosPaslaugos();
                    val.PapildomosPaslaugosId = reader.GetInt32(reader.GetOrdinal("papildomos_paslaugos_id"));
                    val.Pavadinimas = reader.GetString(reader.GetOrdinal("pavadinimas"));
                    val.Kaina = reader.GetDecimal(reader.GetOrdinal("kaina"));

                    paslaugos.Add(val);
                }

                connection.Close();

                return paslaugos;
            }
        }

        /// <summary>
        /// Returns every trip. The dates are rebuilt from the text that InsertKelione or
        /// InsertKelioneById stored.
        /// </summary>
        public static List<Kelione> GetKelione()
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                var command = new SQLiteCommand("SELECT * FROM Kelione", connection);
                SQLiteDataReader reader = command.ExecuteReader();
                List<Kelione> keliones = new List<Kelione>();

                while (reader.Read())
                {
                    Kelione val = new Kelione();
                    val.KelionesId = reader.GetInt32(reader.GetOrdinal("keliones_id"));
                    val.KelionesSablonoId = reader.GetInt32(reader.GetOrdinal("keliones_sablono_id"));
                    val.GidoId = reader.GetInt32(reader.GetOrdinal("gido_id"));
                    val.Kaina = reader.GetDecimal(reader.GetOrdinal("kaina"));
                    // DateTime.Parse uses the current culture and throws if the stored text cannot
                    // be read as a date under it. The parsed value has a midnight time because
                    // only the short date was saved.
                    val.PradziosData = DateTime.Parse(reader.GetString(reader.GetOrdinal("pradzios_data")));
                    val.PabaigosData = DateTime.Parse(reader.GetString(reader.GetOrdinal("pabaigos_data")));

                    keliones.Add(val);
                }

                connection.Close();

                return keliones;
            }
        }

        /// <summary>
        /// Finds the order id for a trip and client pair. If no order matches, the method returns
        /// the UzsakymoId of a new, unfilled Uzsakymas. If several match, it returns the one read
        /// last.
        /// </summary>
        public static int GetUzsakymasId(int kelionesId, int klientoId)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Uzsakymas WHERE keliones_id={0} AND kliento_id={1}", kelionesId, klientoId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();
                Uzsakymas uzs = new Uzsakymas();

                while (reader.Read())
                {
                    // Only the id column is copied. The other fields of the Uzsakymas object are
                    // never used, because the method returns only this id.
                    uzs.UzsakymoId = reader.GetInt32(reader.GetOrdinal("uzsakymo_id"));
                }

                connection.Close();

                return uzs.UzsakymoId;
            }
        }

        /// <summary>
        /// Reports whether any client has exactly this email. It loads the whole client table and
        /// compares in memory, so the cost grows with the number of clients.
        /// </summary>
        public static bool isKlientas(string email)
        {
            foreach (Klientas k in GetKlientas(false, false, ""))
            {
                // String == in C# is an ordinal, case-sensitive comparison, so an address that
                // differs only in letter case counts as a different email.
                if (k.Email == email)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether an extra service with exactly this name exists, comparing
        /// case-sensitively against every row that GetPapildomosPaslaugos returns.
        /// </summary>
        public static bool isPaslauga(string name)
        {
            foreach (PapildomosPaslaugos pasl in GetPapildomosPaslaugos())
            {
                if (pasl.Pavadinimas == name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether any manager has this email, by scanning the full list from
        /// GetVadybininkas with no filter.
        /// </summary>
        public static bool isVadybininkas(string email)
        {
            foreach (Vadybininkas vad in GetVadybininkas(false, ""))
            {
                if (vad.Email == email)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether a hotel with exactly this name exists. The 0 id is ignored because byId
        /// is false.
        /// </summary>
        public static bool isViesbutis(string name)
        {
            foreach (Viesbutis vies in GetViesbutis(false, 0))
            {
                if (vies.Pavadinimas == name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether an airline with exactly this name exists, using a case-sensitive match
        /// over all airlines.
        /// </summary>
        public static bool isAvialinija(string name)
        {
            foreach (Avialinija avi in GetAvialinija())
            {
                if (avi.Pavadinimas == name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the stored password of the manager (isVadyb true) or the client (isVadyb false)
        /// with this email. It reads from the first row the reader returns.
        /// </summary>
        public static string GetPassword(bool isVadyb, string email)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string password;
                string stm;
                if (isVadyb)
                {
                    stm = "SELECT slaptazodis FROM Vadybininkas WHERE email = @email";
                }
                else
                {
                    stm = "SELECT slaptazodis FROM Klientas WHERE email = @email";
                }
                var command = new SQLiteCommand(stm, connection);
                command.Parameters.AddWithValue("@email", email ?? "");
                SQLiteDataReader reader = command.ExecuteReader();
                // The bool that Read returns is not checked. When no row has this email, there is
                // no current row, and the GetString call below throws instead of returning a
                // password.
                reader.Read();
                password = reader.GetString(reader.GetOrdinal("slaptazodis"));
                reader.Close();
                connection.Close();

                return password;

            }
        }

        /// <summary>
        /// Assigns a manager to a client by writing vadID into the client's vadybininko_id.
        /// Afterwards the client no longer appears in GetKlientas with beVadybininko true, because
        /// that query selects only NULL managers.
        /// </summary>
        public static void AddVadToKlnt(int klientoID,int vadID)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                var command = connection.CreateCommand();

                connection.Open();
                command.CommandText = "UPDATE Klientas SET vadybininko_id = @vadybininko_id WHERE kliento_id = @kliento_id;";
                command.Parameters.AddWithValue("@vadybininko_id", vadID);
                command.Parameters.AddWithValue("@kliento_id", klientoID);

                command.Prepare();

                command.ExecuteNonQuery();

                connection.Close();
            }       
        }

        /// <summary>
        /// Reports whether the airline table has no rows at all. EXISTS stops at the first row, so
        /// the table is never read in full.
        /// </summary>
        public static bool isAvialinijaEmpty()
        {
            bool empty;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                // The CASE inverts EXISTS into an IsEmpty flag. An empty table gives 1, and a
                // table with at least one row gives 0.
                SQLiteDataReader reader = new SQLiteCommand("SELECT CASE WHEN EXISTS(SELECT 1 FROM Avialinija) THEN 0 ELSE 1 END AS IsEmpty;", connection).ExecuteReader();
                reader.Read();
                // Convert.ToBoolean maps 1 to true and 0 to false. For example, a table with three
                // airlines gives IsEmpty 0, so the method returns false.
                empty = Convert.ToBoolean(reader.GetInt32(reader.GetOrdinal("IsEmpty")));
                reader.Close();
                connection.Close();
            }
            return empty;
        }

        /// <summary>
        /// Works the same way as isAvialinijaEmpty, but for the hotel table. It returns true only
        /// when no hotel row exists.
        /// </summary>
        public static bool isViesbutisEmpty()
        {
            bool empty;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                SQLiteDataReader reader = new SQLiteCommand("SELECT CASE WHEN EXISTS(SELECT 1 FROM Viesbutis) THEN 0 ELSE 1 END AS IsEmpty;", connection).ExecuteReader();
                reader.Read();
                empty = Convert.ToBoolean(reader.GetInt32(reader.GetOrdinal("IsEmpty")));
                reader.Close();
                connection.Close();
            }
            return empty;
        }

        /// <summary>
        /// Works the same way for the trip template table. It returns true when Keliones_Sablonas
        /// has no rows.
        /// </summary>
        public static bool isKelionesSablonasEmtpy()
        {
            bool empty;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                SQLiteDataReader reader = new SQLiteCommand("SELECT CASE WHEN EXISTS(SELECT 1 FROM Keliones_Sablonas) THEN 0 ELSE 1 END AS IsEmpty;", connection).ExecuteReader();
                reader.Read();
                empty = Convert.ToBoolean(reader.GetInt32(reader.GetOrdinal("IsEmpty")));
                reader.Close();
                connection.Close();
            }
            return empty;
        }

        /// <summary>
        /// Works the same way for the trip table. It returns true when Kelione has no rows.
        /// </summary>
        public static bool isKelionesEmtpy()
        {
            bool empty;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                SQLiteDataReader reader = new SQLiteCommand("SELECT CASE WHEN EXISTS(SELECT 1 FROM Kelione) THEN 0 ELSE 1 END AS IsEmpty;", connection).ExecuteReader();
                reader.Read();
                empty = Convert.ToBoolean(reader.GetInt32(reader.GetOrdinal("IsEmpty")));
                reader.Close();
                connection.Close();
            }
            return empty;
        }

        /// <summary>
        /// Reports whether any client still has this manager assigned. DeleteVadybininkas does not
        /// check this itself, so the check is left to the caller.
        /// </summary>
        public static bool HasVadybininkasKlientas(int vadId)
        {
            bool hasKlientas = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Klientas WHERE vadybininko_id = {0}", vadId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                // HasRows is true as soon as the query has at least one result row. No row is
                // actually read, so the SELECT * columns are never materialized.
                if (reader.HasRows)
                    hasKlientas = true;

                reader.Close();
                connection.Close();
            }
            return hasKlientas;
        }

        /// <summary>
        /// Reports whether any trip uses this guide, by running the same HasRows test against the
        /// trip table's gido_id.
        /// </summary>
        public static bool HasKelioneGidas(int gidoId)
        {
            bool hasGidas = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Kelione WHERE gido_id = {0}", gidoId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                    hasGidas = true;

                reader.Close();
                connection.Close();
            }
            return hasGidas;
        }

        /// <summary>
        /// Reports whether any trip template references this airline through avialinijos_id.
        /// </summary>
        public static bool HasSablonasAvialinija(int avId)
        {
            bool hasAv = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Keliones_Sablonas WHERE avialinijos_id = {0}", avId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                    hasAv = true;

                reader.Close();
                connection.Close();
            }
            return hasAv;
        }

        /// <summary>
        /// Reports whether any trip template references this hotel through viesbucio_id.
        /// </summary>
        public static bool HasSablonasViesbutis(int viesId)
        {
            bool hasVies = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Keliones_Sablonas WHERE viesbucio_id = {0}", viesId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                    hasVies = true;

                reader.Close();
                connection.Close();
            }
            return hasVies;
        }

        /// <summary>
        /// Reports whether any trip was created from this template, by checking keliones_sablono_id
        /// in the trip table.
        /// </summary>
        public static bool HasKelioneSablonas(int sabId)
        {
            bool has = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Kelione WHERE keliones_sablono_id = {0}", sabId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                    has = true;

                reader.Close();
                connection.Close();
            }
            return has;
        }

        /// <summary>
        /// Reports whether any order links to this extra service through the Uzsakymo_Paslaugos
        /// link table.
        /// </summary>
        public static bool HasUzPapildomosPaslaugos(int id)
        {
            bool has = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Uzsakymo_Paslaugos WHERE papildomos_paslaugos_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                    has = true;

                reader.Close();
                connection.Close();
            }
            return has;
        }

        /// <summary>
        /// Reports whether any order was placed for this trip, by checking keliones_id in the order
        /// table.
        /// </summary>
        public static bool HasUzsakymasKelione(int id)
        {
            bool has = false;
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                connection.Open();
                string stm = string.Format("SELECT * FROM Uzsakymas WHERE keliones_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                    has = true;

                reader.Close();
                connection.Close();
            }
            return has;
        }

        /// <summary>
        /// Deletes the manager with this id. It does no reference check of its own, and a missing
        /// id simply deletes nothing.
        /// </summary>
        public static void DeleteVadybininkas(int vadId)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {
                
                connection.Open();
                string stm = string.Format("DELETE FROM Vadybininkas WHERE vadybininko_id = {0}", vadId);
                var command = new SQLiteCommand(stm, connection);
                // ExecuteReader still runs the DELETE statement. The returned reader carries no
                // rows and is closed right away.
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the hotel with this id. HasSablonasViesbutis is the matching check for templates
        /// that still point at it.
        /// </summary>
        public static void DeleteViesbutis(int viesId)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {

                connection.Open();
                string stm = string.Format("DELETE FROM Viesbutis WHERE viesbucio_id = {0}", viesId);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the guide with this id. HasKelioneGidas reports whether trips still reference
        /// the guide.
        /// </summary>
        public static void DeleteGidas(int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {

                connection.Open();
                string stm = string.Format("DELETE FROM Gidas WHERE gido_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the airline with this id. HasSablonasAvialinija reports whether templates still
        /// reference it.
        /// </summary>
        public static void DeleteAvialinija(int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {

                connection.Open();
                string stm = string.Format("DELETE FROM Avialinija WHERE avialinijos_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the trip template with this id. HasKelioneSablonas reports whether trips were
        /// built from it.
        /// </summary>
        public static void DeleteKelionesSablonas(int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {

                connection.Open();
                string stm = string.Format("DELETE FROM Keliones_Sablonas WHERE keliones_sablono_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the extra service with this id. HasUzPapildomosPaslaugos reports whether order
        /// links still point at it.
        /// </summary>
        public static void DeletePapildomosPaslaugos(int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {

                connection.Open();
                string stm = string.Format("DELETE FROM Papildomos_Paslaugos WHERE papildomos_paslaugos_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the trip with this id. HasUzsakymasKelione reports whether orders still
        /// reference the trip.
        /// </summary>
        public static void DeleteKelione(int id)
        {
            using (var connection = new SQLiteConnection("Data Source=kelioniu_agentura.db"))
            {

                connection.Open();
                string stm = string.Format("DELETE FROM Kelione WHERE keliones_id = {0}", id);
                var command = new SQLiteCommand(stm, connection);
                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();
                connection.Close();
            }
        }
    }
}
