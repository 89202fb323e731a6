/*
 * Holds a postal address as separate fields and converts it to and from one delimited string. It
 * uses either a 10-field short layout or a 16-field extended layout that adds region name and
 * abbreviation fields. The layout and delimiter are fixed at construction: Parse reads a string
 * with them, ToString writes the same layout back, and ToB2Row produces a grid row with one named
 * cell per field. The country slot is always written as "643", whatever NationCode holds.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.ViewModel.DataGridSource;

namespace DrasaVex.Client.Main.ViewModel
{
    public class PostalAddress
    {
        /// <summary>
        /// Passed to Split as a character array, so a multi-character splitter such as ";," splits
        /// on either character.
        /// </summary>
        private readonly string _splitter;
        /// <summary>
        /// Selects the 16-field layout in ToString, ToB2Row and Parse alike, so a string must be
        /// parsed with the same flag it was written with.
        /// </summary>
        private readonly bool _extendedAddr;

        public string NationCode { get; set; }
        public string Index { get; set; }
        public string Region { get; set; }
        public string RegionName { get; set; }
        public string AbRegion { get; set; }

        public string District { get; set; }
        public string AbDistrict { get; set; }

        public string City { get; set; }
        public string AbCity { get; set; }
        public string Locality { get; set; }
        public string AbLocality { get; set; }
        public string Street { get; set; }
        public string AbStreet { get; set; }
        public string Building { get; set; }
        public string Block { get; set; }
        public string Apartment { get; set; }


        /// <summary>
        /// The leading field comes from a literal, so a parsed NationCode other than 643 is not
        /// written back.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Null properties append nothing, so empty fields keep their place; ten fields take
            // nine splitters. For example, with a comma splitter and only Index "X" set, the
            // result is "643,X,,,,,,,,".
            if (!_extendedAddr)
            {
                result
                    .Append("643") // всегда 643
                    .Append(_splitter)
                    .Append(Index)
                    .Append(_splitter)
                    .Append(Region)
                    .Append(_splitter)
                    .Append(District)
                    .Append(_splitter)
                    .Append(City)
                    .Append(_splitter)
                    .Append(Locality)
                    .Append(_splitter)
                    .Append(Street)
                    .Append(_splitter)
                    .Append(Building)
                    .Append(_splitter)
                    .Append(Block)
                    .Append(_splitter)
                    .Append(Apartment);
            }
            else
            {
                // Writes sixteen fields in the order Parse expects for the extended layout.
                result
                    .Append("643") // всегда 643
                    .Append(_splitter)
                    .Append(Index)
                    .Append(_splitter)
                    .Append(Region)
                    .Append(_splitter)
                    .Append(RegionName)
                    .Append(_splitter)
                    .Append(AbRegion)
                    .Append(_splitter)
                    .Append(District)
                    .Append(_splitter)
                    .Append(AbDistrict)
                    .Append(_splitter)
                    .Append(City)
                    .Append(_splitter)
                    .Append(AbCity)
                    .Append(_splitter)
                    .Append(Locality)
                    .Append(_splitter)
                    .Append(AbLocality)
                    .Append(_splitter)
                    .Append(Street)
                    .Append(_splitter)
                    .Append(AbStreet)
                    .Append(_splitter)
                    .Append(Building)
                    .Append(_splitter)
                    .Append(Block)
                    .Append(_splitter)
                    .Append(Apartment);
            }
            return result.ToString();
        }

        public B2Row ToB2Row()
        {
            // The short row has nine cells and no Country cell, while the extended row starts with
            // Country set to "643"; each call also gives the row a new Guid Id.
            if (!_extendedAddr)
            {
                return new B2Row
                       {
                           Id = Guid.NewGuid().ToString(),
                           Columns =
                               new List<B2Cell>
                               {
                                   new B2Cell {Name = "Index", Value = Index},
                                   new B2Cell {Name = "Region", Value = Region},
                                   new B2Cell {Name = "District", Value = District},
                                   new B2Cell {Name = "City", Value = City},
                                   new B2Cell {Name = "Locality", Value = Locality},
                                   new B2Cell {Name = "Street", Value = Street},
                                   new B2Cell {Name = "Building", Value = Building},
                                   new B2Cell {Name = "Block", Value = Block},
                                   new B2Cell {Name = "Apartment", Value = Apartment},
                               },
                       };
            }
            return new B2Row
                   {
                       Id = Guid.NewGuid().ToString(),
                       Columns =
                           new List<B2Cell>
                           {
                               new B2Cell {Name = "Country", Value = "643"},
                               new B2Cell {Name = "Index", Value = Index},
                               new B2Cell {Name = "Region", Value = Region},
                               new B2Cell {Name = "RegionName", Value = RegionName},
                               new B2Cell {Name = "AbRegion", Value = AbRegion},
                               new B2Cell {Name = "District", Value = District},
                               new B2Cell {Name = "AbDistrict", Value = AbDistrict},
                               new B2Cell {Name = "City", Value = City},
                               new B2Cell {Name = "AbCity", Value = AbCity},
                               new B2Cell {Name = "Locality", Value = Locality},
                               new B2Cell {Name = "AbLocality", Value = AbLocality},
                               new B2Cell {Name = "Street", Value = Street},
                               new B2Cell {Name = "AbStreet", Value = AbStreet},
                               new B2Cell {Name = "Building", Value = Building},
                               new B2Cell {Name = "Block", Value = Block},
                               new B2Cell {Name = "Apartment", Value = Apartment},
                           },
                   };
        }

        /// <summary>
        /// Fills the properties only when the string has enough fields. A null or empty string, or
        /// fewer fields than the layout needs, leaves every property as it was, and fields past the
        /// last needed one are ignored.
        /// </summary>
        private void Parse(string address)
        {
            if (string.IsNullOrEmpty(address)) return;
            // A field value containing a splitter character shifts all later fields by one.
            string[] a = address.Split(_splitter.ToCharArray());
            if (!_extendedAddr)
            {
                // Example: ten comma-separated fields f0..f9 give NationCode = f0, Index = f1, and
                // so on up to Apartment = f9.
                if (a.Length < 10) return;
                NationCode = a[0];
                Index = a[1];
                Region = a[2];
                District = a[3];
                City = a[4];
                Locality = a[5];
                Street = a[6];
                Building = a[7];
                Block = a[8];
                Apartment = a[9];
            }
            else
            {
                // The extended order follows several name fields with their abbreviation field,
                // e.g. a[7] is City and a[8] is AbCity, while Building, Block and Apartment have
                // no abbreviation.
                if (a.Length < 16) return;
                NationCode = a[0];
                Index = a[1];
                Region = a[2];
                RegionName = a[3];
                AbRegion = a[4];
                District = a[5];
                AbDistrict = a[6];
                City = a[7];
                AbCity = a[8];
                Locality = a[9];
                AbLocality = a[10];
                Street = a[11];
                AbStreet = a[12];
                Building = a[13];
                Block = a[14];
                Apartment = a[15];
            }
        }

        /// <summary>
        /// Parse runs last, after both readonly fields are set, because it depends on them.
        /// </summary>
        public PostalAddress(string address, string splitter, bool extendedAddr = false)
        {
            _splitter = splitter;
            _extendedAddr = extendedAddr;
            Parse(address);
        }

        /// <summary>
        /// Uses a comma as the splitter.
        /// </summary>
        public PostalAddress(string address, bool extendedAddr = false)
            : this(address, ",", extendedAddr)
        {
        }

        /// <summary>
        /// Builds an empty short-layout address with a comma splitter, without parsing anything.
        /// </summary>
        public PostalAddress()
        {
            _splitter = ",";
            _extendedAddr = false;
        }
    }
}
