/*
 * Mutable record of three integer ids, with KelionesId matching Kelione.KelionesId by name.
 */
namespace KelioniuAgentura.Backend
{
    public class Uzsakymas
    {
        public int UzsakymoId { get; set; }
        public int KlientoId { get; set; }
        public int KelionesId { get; set; }

    }
}
