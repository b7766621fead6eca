/*
 * Flat row that shares KelionesId, the dates and Kaina with Kelione, but stores Gidas and
 * Viesbutis as strings instead of ids.
 */
using System;

namespace KelioniuAgentura.Backend
{
    public class KelioneDisplayItem
    {
        public int KelionesId { get; set; }
        public string Viesbutis { get; set; }
        public string Gidas { get; set; }        
        public DateTime PradziosData { get; set; }
        public DateTime PabaigosData { get; set; }
        public decimal Kaina { get; set; }
        public int Zvaigzdutes { get; set; }
        public string Salis { get; set; }

    }
}
