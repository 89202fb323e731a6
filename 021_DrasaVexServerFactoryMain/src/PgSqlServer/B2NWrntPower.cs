/*
 * Entity with a Guid key, a required power type id and an optional place id, plus navigation
 * properties to its type and place.
 */
using System;


namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NWrntPower
    {
		public B2NWrntPower()
		{
			this.InitializePartial();
		}
		private void InitializePartial()
        {
                        Id = System.Guid.NewGuid();//Для прописания в первичный ключ
                        }
		
		
        public System.Guid Id { get; set; }
        public int WrntPowerTypeId { get; set; }
        /// <summary>
        /// Null means no place is linked.
        /// </summary>
        public Nullable<System.Guid> WrntPowerPlaceId { get; set; }
        
        public virtual B2NWrntPowerPlace B2NWrntPowerPlace { get; set; }
        public virtual B2NWrntPowerType B2NWrntPowerType { get; set; }
    }
}
