/*
 * Mutable record of one integer id, four strings and an integer Zvaigzdutes, with no range
 * enforced on Zvaigzdutes.
 */
namespace KelioniuAgentura.Backend
{
    public class Viesbutis
    {
        // ViesbucioID  |   Salis   |   Miestas  |   Pavadinimas  |  Adresas  |  Zvaigzdutes
        public int ViesbucioId { get; set; }
        public string Salis { get; set; }
        public string Miestas { get; set; }
        public string Pavadinimas { get; set; }
        public string Adresas { get; set; }
        public int Zvaigzdutes { get; set; }
    }
}
