/*
 * Holds one Gidas row: GidoId plus Vardas, Pavarde and Telefonas strings.
 */
namespace KelioniuAgentura.Backend
{
    public class Gidas
    {
        public int GidoId { get; set; }
        public string Vardas { get; set; }
        public string Pavarde { get; set; }
        public string Telefonas { get; set; }
    }
}
