/*
 * Holds one Avialinija row: AvialinijosId and Pavadinimas.
 */
namespace KelioniuAgentura.Backend
{
    public class Avialinija
    {
        public int AvialinijosId { get; set; }
        public string Pavadinimas { get; set; }
    }
}
