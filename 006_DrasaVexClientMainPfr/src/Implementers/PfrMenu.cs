/*
 * Plain data holders for a menu item: a name, a caption and a list of links, each with a path,
 * neighbouring item names and a group-start flag.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal class PfrMenuItem
    {
        public String Name;
        public String Caption;
        public List<PfrMenuLink> Links;
    }

    internal class PfrMenuLink
    {
        public String Path;
        public String BeforeItem;
        public String AfterItem;
        public Boolean BeginGroup;
    }
}
