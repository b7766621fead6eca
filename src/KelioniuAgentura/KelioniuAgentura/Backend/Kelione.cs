/*
 * Plain mutable record of integer ids, two DateTime values and a decimal price, with no
 * validation.
 */
using System;

namespace KelioniuAgentura.Backend
{
    public class Kelione
    {
        public int KelionesId { get; set; }
        /// <summary>
        /// Same property name as KelionesSablonas.KelionesSablonoId.
        /// </summary>
        public int KelionesSablonoId { get; set; }
        public int GidoId { get; set; }
        public DateTime PradziosData { get; set; }
        public DateTime PabaigosData { get; set; }
        public decimal Kaina { get; set; }
    }
}
