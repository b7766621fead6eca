/*
 * Mutable record pointing to other records through AvialinijosId and ViesbucioId, plus a Salis
 * string, two int counts and a decimal price.
 */
namespace KelioniuAgentura.Backend
{
    //Kelioniu sablonas - padaro skirtingu grupiu keliones i 1
    public class KelionesSablonas
    {
        
        public int KelionesSablonoId { get; set; }
        public int AvialinijosId { get; set; }
        /// <summary>
        /// Same property name as Viesbutis.ViesbucioId.
        /// </summary>
        public int ViesbucioId { get; set; }
        public string Salis { get; set; }
        public int DienuTrukme { get; set; }
        public int GalimasKeleiviuSkaicius { get; set; }
        public decimal RekomenduojamaKaina { get; set; }
    }
}
