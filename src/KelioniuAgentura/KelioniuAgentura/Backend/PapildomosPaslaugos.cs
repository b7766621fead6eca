/*
 * Mutable record of an integer id, Pavadinimas text and a decimal Kaina.
 */
namespace KelioniuAgentura.Backend
{
    public class PapildomosPaslaugos
    {
        public int PapildomosPaslaugosId { get; set; }
        public string Pavadinimas { get; set; }
        public decimal Kaina { get; set; }
    }
}
