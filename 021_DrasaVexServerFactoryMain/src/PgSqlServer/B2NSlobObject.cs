/*
 * Holds a code, a comment and a string value, plus the document key-value rows that refer to it;
 * that collection starts empty.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NSlobObject
{
    public Guid Id { get; set; }

    public string ObjCode { get; set; }

    public string ObjComment { get; set; }

    public string ObjValue { get; set; }

    public virtual ICollection<B2NDocKeyValue> B2NDocKeyValue { get; set; } = new List<B2NDocKeyValue>();
}
