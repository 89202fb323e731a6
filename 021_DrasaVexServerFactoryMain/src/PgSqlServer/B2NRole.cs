/*
 * Holds a role with its permission blocks and user assignments. Disabled is a nullable bool, so
 * code reading it must decide how to treat null as well as true and false.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NRole
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Comment { get; set; }

    public int? RoleType { get; set; }

    public bool? Disabled { get; set; }

    public virtual ICollection<B2NPermBlock> B2NPermBlock { get; set; } = new List<B2NPermBlock>();

    public virtual ICollection<B2NUserRole> B2NUserRole { get; set; } = new List<B2NUserRole>();
}
