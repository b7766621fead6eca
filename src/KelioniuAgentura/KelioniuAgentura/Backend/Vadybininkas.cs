/*
 * Holds one Vadybininkas row. Its Email may also exist on a Klientas, and GetPassword chooses the
 * table by flag.
 */
namespace KelioniuAgentura.Backend
{
    public class Vadybininkas
    {
        public int VadybininkoId { get; set; }
        public string Vardas { get; set; }
        public string Pavarde { get; set; }
        public string Adresas { get; set; }
        public string Telefonas { get; set; }
        public string Email { get; set; }
        public string Slaptazodis { get; set; }
    }
}
