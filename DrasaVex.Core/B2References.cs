using System.Collections.Generic;

namespace DrasaVex.Core
{
    /// <summary>A declarant type of the financial-monitoring stream settings; Code is Id in two digits.</summary>
    public class OfrDeclarantType
    {
        public int Id { get; }
        public string Code => Id.ToString("00");
        public string Name { get; }
        public string FullName => Code + " - " + Name;

        public OfrDeclarantType(int id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    /// <summary>Fixed reference lists the client shows and prints.</summary>
    public static class B2References
    {
        /// <summary>The kinds of financial market organization a declarant can be.</summary>
        public static readonly List<OfrDeclarantType> OfrDeclarantTypes = new List<OfrDeclarantType>
        {
            new OfrDeclarantType(1, "Кредитная организация"),
            new OfrDeclarantType(2, "Страховая организация"),
            new OfrDeclarantType(3, "Профессиональный участник рынка ценных бумаг"),
            new OfrDeclarantType(4, "Управляющая компания инвестиционного фонда, паевого инвестиционного фонда или негосударственного пенсионного фонда"),
            new OfrDeclarantType(5, "Негосударственный пенсионный фонд"),
            new OfrDeclarantType(6, "Иная организация финансового рынка"),
        };
    }
}
