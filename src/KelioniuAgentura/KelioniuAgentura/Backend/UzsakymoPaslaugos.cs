/*
 * Mutable record pairing UsakymoId with PapildomosPaslaugosId under its own integer id.
 */
namespace KelioniuAgentura.Backend
{
    public class UzsakymoPaslaugos
    {
        public int UzsakymoPaslaugosId { get; set; }
        public int UsakymoId { get; set; }
        public int PapildomosPaslaugosId { get; set; }
    }
}
