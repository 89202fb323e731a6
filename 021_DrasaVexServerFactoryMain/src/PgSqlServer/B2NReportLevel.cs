/*
 * Describes a report level with names, an alias, a type, a navigation order and optional parent
 * links, and lists its periods and profiles.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NReportLevel
    {
        public B2NReportLevel()
        {
            this.B2NReportPeriod = new List<B2NReportPeriod>();
            this.B2NReportProfile = new List<B2NReportProfile>();
            // A new level is visible unless code later sets this to false; without this line a
            // bool starts as false.
            this.Visible = true;
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string AltName { get; set; }
        public Nullable<int> NavOrderNum { get; set; }
        /// <summary>
        /// ParentId and NavParentId are separate nullable links, so a level's parent and its
        /// navigation parent can differ, and null means none.
        /// </summary>
        public Nullable<System.Guid> ParentId { get; set; }
        public string Alias { get; set; }
        public Nullable<System.Guid> NavParentId { get; set; }
        public bool Visible { get; set; }
        public string LevelType { get; set; }
        public Nullable<short> B2WLevelId { get; set; }
    
        public virtual ICollection<B2NReportPeriod> B2NReportPeriod { get; set; }
        public virtual ICollection<B2NReportProfile> B2NReportProfile { get; set; }
    }
}
