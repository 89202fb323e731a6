/*
 * Holds fixed identifiers for document types and their forms, with one nested static class per
 * document type and no logic or mutable state. Most groups carry an integer Type_Num, a string
 * Type_ID and, per form, a Form_*_Num and a Form_*_ID, plus Guid fields parsed from the same text
 * as the strings. Several groups carry only part of that set, so a maintainer has to check which
 * identifiers a given group offers before relying on one. The only work done at run time is each
 * nested class's static initializer turning its Guid literals into Guid values when that class is
 * first touched.
 */
using System;

namespace DrasaVex.Domain.Enums {
    /// <summary>
    /// Static and never instantiated; the nested classes are its only members, so every value is
    /// reached as B2DocForms.GroupName.Member. The const members are copied into calling assemblies
    /// at compile time, so a changed number or ID string takes effect there only after those
    /// assemblies are rebuilt. The static readonly Guid fields are read at run time instead, so
    /// after an edit an old caller can see a new Guid next to an old string.
    /// </summary>
    public static class B2DocForms {
        /// <summary>
        /// Two forms under one type, and each form here has all three identifiers: a number, an ID
        /// string and a Guid.
        /// </summary>
        public static class Profit {
            public const int Type_Num = 2;
            /// <summary>
            /// Type_ID is a const string so it can appear in switch case labels and attribute
            /// arguments, which a Guid cannot. An ordinal string comparison is case-sensitive, so
            /// text holding the same GUID in lower case would not equal these upper-case literals;
            /// comparing through the Guid fields avoids that.
            /// </summary>
            public const string Type_ID = "4398FEC7-FCB2-4CE0-BB2D-B440CD13B53B";
            public const int Form_2014_Num = 569;
            public const int Form_2016_Num = 633;
            public const string Form_2014_ID = "C9929F63-FF3E-4BF7-9417-276B23590748";
            public const string Form_2016_ID = "B7F164B4-5ADC-4029-AC3F-12C1B768C442";

            /// <summary>
            /// Guid has no const form, so these are static readonly and parsed from the same
            /// literals as the strings above. Each literal is written twice, once as the string and
            /// once inside new Guid, so an edit to one copy must be repeated in the other or the
            /// string and the Guid will name different values.
            /// </summary>
            public static readonly Guid Type_Guid= new Guid("4398FEC7-FCB2-4CE0-BB2D-B440CD13B53B");
            public static readonly Guid Form_2014_Guid= new Guid("C9929F63-FF3E-4BF7-9417-276B23590748");
            public static readonly Guid Form_2016_Guid= new Guid("B7F164B4-5ADC-4029-AC3F-12C1B768C442");
        }
        /// <summary>
        /// Same shape as Profit, but its forms carry the years 2015 and 2016 rather than 2014 and
        /// 2016, and it has numbers and IDs of its own.
        /// </summary>
        public static class ProfitBig {
            public const int Type_Num = 278;
            public const string Type_ID = "558837A0-FD3C-4FBB-B3A2-3ECB632C825E";
            public const int Form_2015_Num = 571;
            public const int Form_2016_Num = 635;
            public const string Form_2015_ID = "248338C6-BDF3-4424-B79C-90D7048CAFE1";
            public const string Form_2016_ID = "4EDBC3B7-98FA-4313-9DBA-35B868604515";

            /// <summary>
            /// If any literal here failed to parse, new Guid would throw FormatException inside the
            /// static initializer. Every later read of a ProfitBig Guid would then fail with
            /// TypeInitializationException, while the const members would still work because they
            /// are inlined and never trigger the initializer.
            /// </summary>
            public static readonly Guid Type_Guid= new Guid("558837A0-FD3C-4FBB-B3A2-3ECB632C825E");
            public static readonly Guid Form_2015_Guid= new Guid("248338C6-BDF3-4424-B79C-90D7048CAFE1");
            public static readonly Guid Form_2016_Guid= new Guid("4EDBC3B7-98FA-4313-9DBA-35B868604515");
        }
        /// <summary>
        /// Five forms whose Form_*_Num values rise with the year in the member name (2015 is 566,
        /// 2017 is 655, 2019 is 751, 2025 is 1053, 2026 is 1083). Each of the five has a matching
        /// ID string and Guid.
        /// </summary>
        public static class Nds {
            public const int Type_Num = 1;
            public const string Type_ID = "F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D";
            public const int Form_2015_Num = 566;
            public const int Form_2017_Num = 655;
            public const int Form_2019_Num = 751;
            public const int Form_2025_Num = 1053;
            /// <summary>
            /// Adding a year means adding a number, an ID string and a Guid together, as every
            /// other year in this group has all three.
            /// </summary>
            public const int Form_2026_Num = 1083;
            public const string Form_2015_ID = "DA02BEAB-019D-4475-AF18-DD67F9A29F55";
            public const string Form_2017_ID = "74D88ABC-ED91-4ABB-AAFD-9AA17DE2FCE8";
            public const string Form_2019_ID = "93B03D22-15EC-41FC-872B-AE0A9EA720C8";
            public const string Form_2025_ID = "20D8F89B-C529-41ED-8F81-AE1358875FF6";
            public const string Form_2026_ID = "A61301FA-6E6F-4A1F-A6BA-B075EFD991F2";

            /// <summary>
            /// Six Guids, one for the type and one for each of the five form strings above, in the
            /// same order.
            /// </summary>
            public static readonly Guid Type_Guid= new Guid("F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D");
            public static readonly Guid Form_2015_Guid= new Guid("DA02BEAB-019D-4475-AF18-DD67F9A29F55");
            public static readonly Guid Form_2017_Guid= new Guid("74D88ABC-ED91-4ABB-AAFD-9AA17DE2FCE8");
            public static readonly Guid Form_2019_Guid= new Guid("93B03D22-15EC-41FC-872B-AE0A9EA720C8");
            public static readonly Guid Form_2025_Guid= new Guid("20D8F89B-C529-41ED-8F81-AE1358875FF6");
            public static readonly Guid Form_2026_Guid= new Guid("A61301FA-6E6F-4A1F-A6BA-B075EFD991F2");
        }
        /// <summary>
        /// Covers the same five years as Nds but with distinct type and form numbers and IDs, so a
        /// year alone does not tell the two groups apart; only these constants do.
        /// </summary>
        public static class NdsBig {
            public const int Type_Num = 277;
            public const string Type_ID = "7CDC6BF2-A9C2-4637-8C79-6DFADD905618";
            public const int Form_2015_Num = 562;
            public const int Form_2017_Num = 656;
            public const int Form_2019_Num = 752;
            public const int Form_2025_Num = 1054;
            public const int Form_2026_Num = 1084;
            public const string Form_2015_ID = "C9C366D7-0670-4F46-8673-23FD2172032E";
            public const string Form_2017_ID = "735A053D-AD7F-4CD8-A4F8-3BEEDDCC531D";
            public const string Form_2019_ID = "15A86A52-DF54-428B-92C1-648BF2DB9B9D";
            public const string Form_2025_ID = "658C493C-976D-4EB9-AAAF-8396392A4BCC";
            public const string Form_2026_ID = "FD6902D8-4DA1-4471-A3AB-845D8BD45E43";

            /// <summary>
            /// Each Guid repeats the literal of the string constant with the matching name above;
            /// keep each pair identical.
            /// </summary>
            public static readonly Guid Type_Guid= new Guid("7CDC6BF2-A9C2-4637-8C79-6DFADD905618");
            public static readonly Guid Form_2015_Guid= new Guid("C9C366D7-0670-4F46-8673-23FD2172032E");
            public static readonly Guid Form_2017_Guid= new Guid("735A053D-AD7F-4CD8-A4F8-3BEEDDCC531D");
            public static readonly Guid Form_2019_Guid= new Guid("15A86A52-DF54-428B-92C1-648BF2DB9B9D");
            public static readonly Guid Form_2025_Guid= new Guid("658C493C-976D-4EB9-AAAF-8396392A4BCC");
            public static readonly Guid Form_2026_Guid= new Guid("FD6902D8-4DA1-4471-A3AB-845D8BD45E43");
        }
        /// <summary>
        /// This group and the next three hold only a type identifier, as an ID string and a Guid,
        /// with no Type_Num and no form members.
        /// </summary>
        public static class NdsRegistry0_1155110 {
            public const string Type_ID = "7CC8D623-FEC8-4CBB-BBFB-831F0B6343D8";

            public static readonly Guid Type_Guid= new Guid("7CC8D623-FEC8-4CBB-BBFB-831F0B6343D8");
        }
        public static class NdsRegistry0_1155111 {
            public const string Type_ID = "2CF54A44-6886-40A5-90E9-CEFFF13287A6";

            public static readonly Guid Type_Guid= new Guid("2CF54A44-6886-40A5-90E9-CEFFF13287A6");
        }
        public static class NdsRegistry0_1155112 {
            public const string Type_ID = "CBE31208-CFA7-4824-9BFB-338710CB2E02";

            public static readonly Guid Type_Guid= new Guid("CBE31208-CFA7-4824-9BFB-338710CB2E02");
        }
        /// <summary>
        /// The last of the four type-only registry groups. The next group in the series,
        /// NdsRegistry0_1155127, is the first of them to carry numbers.
        /// </summary>
        public static class NdsRegistry0_1155113 {
            public const string Type_ID = "E334AAA5-D861-4EDF-BCD3-03BC73C21396";

            public static readonly Guid Type_Guid= new Guid("E334AAA5-D861-4EDF-BCD3-03BC73C21396");
        }

        /// <summary>
        /// Carries Type_Num and Form_2021_Num but no form ID string or form Guid, so in this group
        /// the form is identified only by its number. The type itself still has both an ID string
        /// and a Guid.
        /// </summary>
        public static class NdsRegistry0_1155127 {
            public const int Type_Num = 439;
            public const string Type_ID = "106478AA-61A7-48D5-8CB7-1DB092DC646E";
            public const int Form_2021_Num = 871;

            public static readonly Guid Type_Guid = new Guid("106478AA-61A7-48D5-8CB7-1DB092DC646E");
        }

        /// <summary>
        /// The form suffixes here have six digits rather than four. There are three forms, and each
        /// one has a number, an ID string and a Guid.
        /// </summary>
        public static class PropertyOrg {
            public const int Type_Num = 129;
            public const string Type_ID = "BA46D772-28AB-455F-BEF2-52CD1A357A1E";
            public const int Form_201710_Num = 676;
            public const int Form_201901_Num = 748;
            public const int Form_201910_Num = 773;
            public const string Form_201710_ID = "A366FB2D-2306-446E-8EEC-F806C81A6966";
            public const string Form_201901_ID = "7BB536FC-5162-4C6D-B494-5F6E14AB8D02";
            public const string Form_201910_ID = "C8D268B6-52B9-4288-AE10-DCA646FAA54B";

            public static readonly Guid Type_Guid= new Guid("BA46D772-28AB-455F-BEF2-52CD1A357A1E");
            public static readonly Guid Form_201710_Guid= new Guid("A366FB2D-2306-446E-8EEC-F806C81A6966");
            public static readonly Guid Form_201901_Guid= new Guid("7BB536FC-5162-4C6D-B494-5F6E14AB8D02");
            public static readonly Guid Form_201910_Guid= new Guid("C8D268B6-52B9-4288-AE10-DCA646FAA54B");
        }
        /// <summary>
        /// Its Type_Num of 128 sits next to the 129 of PropertyOrg, and its form numbers 675 and
        /// 747 sit next to PropertyOrg's 676 and 748, but the two groups hold separate values that
        /// must not be swapped.
        /// </summary>
        public static class PropertyOrgAdvances {
            public const int Type_Num = 128;
            public const string Type_ID = "53B61BCA-9B0B-4361-99A8-BDEF099D49F3";
            public const int Form_2018_Num = 675;
            public const int Form_2019_Num = 747;
            public const string Form_2018_ID = "97C9B426-A53B-41CC-9F34-C3CCB6386B3D";
            public const string Form_2019_ID = "C438AAFA-5E43-42EE-8A62-0C2B15886B26";

            public static readonly Guid Type_Guid= new Guid("53B61BCA-9B0B-4361-99A8-BDEF099D49F3");
            public static readonly Guid Form_2018_Guid= new Guid("97C9B426-A53B-41CC-9F34-C3CCB6386B3D");
            public static readonly Guid Form_2019_Guid= new Guid("C438AAFA-5E43-42EE-8A62-0C2B15886B26");
        }
        /// <summary>
        /// A single-form group with every identifier present: the type and its 2017 form each have
        /// a number, an ID string and a Guid.
        /// </summary>
        public static class CRS {
            public const int Type_Num = 374;
            public const string Type_ID = "639365BC-9DBB-4F81-ACA1-27B02760AE29";
            public const int Form_2017_Num = 716;
            public const string Form_2017_ID = "8E2CEBF7-3D28-468F-BD6B-AAC5A13F5A43";

            public static readonly Guid Type_Guid= new Guid("639365BC-9DBB-4F81-ACA1-27B02760AE29");
            public static readonly Guid Form_2017_Guid= new Guid("8E2CEBF7-3D28-468F-BD6B-AAC5A13F5A43");
        }
        /// <summary>
        /// Has a Form_2020_Num but no Type_Num and no form ID string or Guid. Only the type is
        /// identified by an ID string and a Guid.
        /// </summary>
        public static class CrsBig {
            public const string Type_ID = "8D8599BD-6B85-447D-8590-843E8A90BCAC";
            public const int Form_2020_Num = 777;

            public static readonly Guid Type_Guid= new Guid("8D8599BD-6B85-447D-8590-843E8A90BCAC");
        }
        /// <summary>
        /// Type-only group: just an ID string and the Guid parsed from the same literal.
        /// </summary>
        public static class CRS_NoInfoNotif {
            public const string Type_ID = "96704134-4816-46AA-A2B1-54CB2590E386";

            public static readonly Guid Type_Guid= new Guid("96704134-4816-46AA-A2B1-54CB2590E386");
        }
        /// <summary>
        /// No Type_Num, while its single 2020 form has all three identifiers. The Guid lines follow
        /// the constants without a blank line and are initialized the same way as in the other
        /// groups.
        /// </summary>
        public static class TinCheck {
            public const string Type_ID = "6D67E37A-9AA9-4DF8-87B1-9B9EBCAAF3A3";
            public const string Form_2020_ID = "2D6CFCB1-9529-4EC9-8C85-9B91395437AD";
            public const int Form_2020_Num = 841;
            public static readonly Guid Type_Guid= new Guid("6D67E37A-9AA9-4DF8-87B1-9B9EBCAAF3A3");
            public static readonly Guid Form_2020_Guid = new Guid("2D6CFCB1-9529-4EC9-8C85-9B91395437AD");
        }
        /// <summary>
        /// No Type_Num; one form from 2018 with a number, an ID string and a Guid.
        /// </summary>
        public static class Fatca {
            public const string Type_ID = "074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B";
            public const string Form_2018_ID = "11C18161-BEB1-4308-8008-512DBE4630A9";
            public const int Form_2018_Num = 739;

            public static readonly Guid Type_Guid= new Guid("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B");
            public static readonly Guid Form_2018_Guid = new Guid("11C18161-BEB1-4308-8008-512DBE4630A9");
        }
        /// <summary>
        /// Kept apart from Fatca, with its own type ID and a single 2023 form numbered 1028; it has
        /// no Type_Num.
        /// </summary>
        public static class Fatca_Consolidated {
            public const string Type_ID = "4A9980A5-0A24-4314-863F-56482504E2F0";
            public const string Form_2023_ID = "14A25181-265F-4989-A5D3-F0C8EFF3467A";
            public const int Form_2023_Num = 1028;

            public static readonly Guid Type_Guid= new Guid("4A9980A5-0A24-4314-863F-56482504E2F0");
            public static readonly Guid Form_2023_Guid = new Guid("14A25181-265F-4989-A5D3-F0C8EFF3467A");
        }
        /// <summary>
        /// One form under the type, and both the type and the form have a number, an ID string and
        /// a Guid.
        /// </summary>
        public static class Ndfl2 {
            public const int Type_Num = 184;
            public const string Type_ID = "E1CD4B02-2C32-492D-BD25-C9BEE84E8BDB";
            public const int Form_2015_Num = 605;
            public const string Form_2015_ID = "418ACFC5-E3D2-404A-9281-19417A0AD7C6";

            public static readonly Guid Type_Guid= new Guid("E1CD4B02-2C32-492D-BD25-C9BEE84E8BDB");
            public static readonly Guid Form_2015_Guid= new Guid("418ACFC5-E3D2-404A-9281-19417A0AD7C6");
        }
        /// <summary>
        /// A separate type with its own Type_Num (297) and a single 2016 form, distinct from the
        /// two Ndfl6 groups that follow.
        /// </summary>
        public static class Ndfl6_Old {
            public const int Type_Num = 297;
            public const string Type_ID = "B660F10F-9F9A-431D-BFCF-E0C1222DD1FB";
            public const int Form_2016_Num = 607;
            public const string Form_2016_ID = "DBAB8E5E-FB9D-48A9-B925-30B29C973ECA";

            public static readonly Guid Type_Guid= new Guid("B660F10F-9F9A-431D-BFCF-E0C1222DD1FB");
            public static readonly Guid Form_2016_Guid= new Guid("DBAB8E5E-FB9D-48A9-B925-30B29C973ECA");
        }

        /// <summary>
        /// Holds forms for 2021, 2022 and 2024. Ndfl6_Year below has the same three years but
        /// different numbers (822, 903 and 993 here against 825, 908 and 994 there), so the two
        /// groups' constants cannot be swapped.
        /// </summary>
        public static class Ndfl6_Month {
            public const int Type_Num                     = 435;
            public const string Type_ID                   = "2BC64D7B-0CD6-4B2E-8B11-F1C1066BDBDA";
            public const int Form_2021_Num = 822;
            public const int Form_2022_Num = 903;
            public const int Form_2024_Num = 993;
            public const string Form_2021_ID = "B9631C47-BF74-471C-99CC-84F22348A31B";
            public const string Form_2022_ID = "C771E0B0-7707-4E7E-A85C-E2FE01CFF44B";
            public const string Form_2024_ID = "326EFBDB-CD29-418C-8904-09715DCE4496";

            /// <summary>
            /// Four Guids, one for the type and one for each form string above, each parsed from an
            /// identical literal.
            /// </summary>
            public static readonly Guid Type_Guid = new Guid("2BC64D7B-0CD6-4B2E-8B11-F1C1066BDBDA");
            public static readonly Guid Form_2021_Guid = new Guid("B9631C47-BF74-471C-99CC-84F22348A31B");
            public static readonly Guid Form_2022_Guid = new Guid("C771E0B0-7707-4E7E-A85C-E2FE01CFF44B");
            public static readonly Guid Form_2024_Guid = new Guid("326EFBDB-CD29-418C-8904-09715DCE4496");
        }

        /// <summary>
        /// Mirrors Ndfl6_Month year for year under its own Type_Num of 438, which differs from the
        /// 435 there.
        /// </summary>
        public static class Ndfl6_Year {
            public const int Type_Num                     = 438;
            public const string Type_ID                   = "51AAFCA2-2931-4632-95FA-A791C89F5E86";
            public const int Form_2021_Num = 825;
            public const int Form_2022_Num = 908;
            public const int Form_2024_Num = 994;
            public const string Form_2021_ID = "E031EFA0-B8C7-43EF-9647-C57EB5FFDFFA";
            public const string Form_2022_ID = "BCC88446-6166-493F-9C6D-87EE440626C2";
            public const string Form_2024_ID = "E2C6F54B-3299-414D-89F9-2FA56657CFEA";

            public static readonly Guid Type_Guid = new Guid("51AAFCA2-2931-4632-95FA-A791C89F5E86");
            public static readonly Guid Form_2021_Guid = new Guid("E031EFA0-B8C7-43EF-9647-C57EB5FFDFFA");
            public static readonly Guid Form_2022_Guid = new Guid("BCC88446-6166-493F-9C6D-87EE440626C2");
            public static readonly Guid Form_2024_Guid = new Guid("E2C6F54B-3299-414D-89F9-2FA56657CFEA");
        }

        /// <summary>
        /// A single-form group whose 2016 form has every identifier. The 2023 variant is a separate
        /// type in the next group rather than another form here.
        /// </summary>
        public static class SzvM {
            public const int Type_Num = 308;
            public const string Type_ID = "B6458DDA-447B-4BB9-BC1E-11248A048900";
            public const int Form_2016_Num = 623;
            public const string Form_2016_ID = "F69580B3-2381-4A76-B635-6B47EEC46975";

            public static readonly Guid Type_Guid= new Guid("B6458DDA-447B-4BB9-BC1E-11248A048900");
            public static readonly Guid Form_2016_Guid= new Guid("F69580B3-2381-4A76-B635-6B47EEC46975");
        }
        /// <summary>
        /// Its own Type_Num of 491 and its own type ID, with one form, so code that matches SzvM's
        /// type does not match this one.
        /// </summary>
        public static class SzvM_2023 {
            public const int Type_Num = 491;
            public const string Type_ID = "404261E8-D034-4117-9809-3B91B726D673";
            public const int Form_2023_Num = 934;
            public const string Form_2023_ID = "00AB36B5-1EF2-48A0-9F81-85D1B9551192";

            public static readonly Guid Type_Guid= new Guid("404261E8-D034-4117-9809-3B91B726D673");
            public static readonly Guid Form_2023_Guid= new Guid("00AB36B5-1EF2-48A0-9F81-85D1B9551192");
        }
        /// <summary>
        /// One 2017 form. Its Type_Num of 330 and form number 660 sit next to SzvStagePension's 331
        /// and 661.
        /// </summary>
        public static class SzvStage {
            public const int Type_Num = 330;
            public const string Type_ID = "8B512275-EE2B-43EA-A565-1D145F53B923";
            public const int Form_2017_Num = 660;
            public const string Form_2017_ID = "33A47A5E-E163-422C-9104-BBA0BEE716B0";

            public static readonly Guid Type_Guid= new Guid("8B512275-EE2B-43EA-A565-1D145F53B923");
            public static readonly Guid Form_2017_Guid= new Guid("33A47A5E-E163-422C-9104-BBA0BEE716B0");
        }
        /// <summary>
        /// Same layout as SzvStage; its numbers and IDs are its own.
        /// </summary>
        public static class SzvStagePension {
            public const int Type_Num = 331;
            public const string Type_ID = "A12C931D-4279-4CA2-862A-D7CE09A11B52";
            public const int Form_2017_Num = 661;
            public const string Form_2017_ID = "456C9C91-AECE-47F3-AADD-AE2F5EA362DD";

            public static readonly Guid Type_Guid= new Guid("A12C931D-4279-4CA2-862A-D7CE09A11B52");
            public static readonly Guid Form_2017_Guid= new Guid("456C9C91-AECE-47F3-AADD-AE2F5EA362DD");
        }
        /// <summary>
        /// Six forms. The numbers, the ID strings and the Guids each appear in the same year order,
        /// 2017, 2020, 2022, 2023, 2025 and 2026, which keeps the three lists easy to pair up.
        /// </summary>
        public static class Rsv {
            public const int Type_Num = 317;
            public const string Type_ID = "7214B118-44BF-4872-8B89-9C2CD6899FD1";
            public const int Form_2017_Num = 638;
            public const int Form_2020_Num = 780;
            public const int Form_2022_Num = 918;
            public const int Form_2023_Num = 940;
            public const int Form_2025_Num = 1035;
            public const int Form_2026_Num = 1090;

            /// <summary>
            /// Each ID string here must equal the literal in the Guid with the matching year below.
            /// </summary>
            public const string Form_2017_ID = "22D645B1-D793-459E-8413-BAA2BEDF80F3";
            public const string Form_2020_ID = "EAC4C729-A3D5-46D1-B550-20524D65DEA9";
            public const string Form_2022_ID = "BD159C7D-8C3E-43EA-843E-4B0C0C4D8C3A";
            public const string Form_2023_ID = "DBD83C68-E077-4A3A-99D1-E9BEEA710DE0";
            public const string Form_2025_ID = "AF8F9FDC-759B-4F2E-B7FB-D157B8F785F2";
            public const string Form_2026_ID = "F18728DF-D43C-45F8-B6DD-38E99AE7794B";

            public static readonly Guid Type_Guid= new Guid("7214B118-44BF-4872-8B89-9C2CD6899FD1");
            public static readonly Guid Form_2017_Guid= new Guid("22D645B1-D793-459E-8413-BAA2BEDF80F3");
            public static readonly Guid Form_2020_Guid= new Guid("EAC4C729-A3D5-46D1-B550-20524D65DEA9");
            public static readonly Guid Form_2022_Guid= new Guid("BD159C7D-8C3E-43EA-843E-4B0C0C4D8C3A");
            public static readonly Guid Form_2023_Guid= new Guid("DBD83C68-E077-4A3A-99D1-E9BEEA710DE0");
            public static readonly Guid Form_2025_Guid= new Guid("AF8F9FDC-759B-4F2E-B7FB-D157B8F785F2");
            public static readonly Guid Form_2026_Guid= new Guid("F18728DF-D43C-45F8-B6DD-38E99AE7794B");
        }
        /// <summary>
        /// One 2023 form numbered 963. Its Type_Num of 504 is close to EfTd's 502, but the two are
        /// separate types.
        /// </summary>
        public static class Efs1 {
            public const int Type_Num = 504;
            public const string Type_ID = "5A424CA8-962E-436D-9494-CCBDE2193AE2";
            public const int Form_2023_Num = 963;

            public const string Form_2023_ID = "020B0585-FFAD-495D-812D-3BF529F5D8AA";

            public static readonly Guid Type_Guid = new Guid("5A424CA8-962E-436D-9494-CCBDE2193AE2");
            public static readonly Guid Form_2023_Guid = new Guid("020B0585-FFAD-495D-812D-3BF529F5D8AA");
        }
        /// <summary>
        /// Same layout as Efs1, with a 2023 form numbered 961.
        /// </summary>
        public static class EfTd {
            public const int Type_Num = 502;
            public const string Type_ID = "D257B728-690A-4618-9A81-E624E1E61470";
            public const int Form_2023_Num = 961;

            public const string Form_2023_ID = "D99ADD3D-8852-4DD5-A9B9-AA44D7D3FAA6";

            public static readonly Guid Type_Guid = new Guid("D257B728-690A-4618-9A81-E624E1E61470");
            public static readonly Guid Form_2023_Guid = new Guid("D99ADD3D-8852-4DD5-A9B9-AA44D7D3FAA6");
        }
        /// <summary>
        /// No Type_Num, and five form numbers of which only the 2019 and 2024 forms also have ID
        /// strings and Guids. The 2012, 2017 and 2018 forms are identified here by number only.
        /// </summary>
        public static class Fuoks {
            public const string Type_ID = "299E3B3E-AA1E-497D-B6D3-0D3BCA47B0F7";
            public const int Form_2012_Num = 536;
            public const int Form_2017_Num = 724;
            public const int Form_2018_Num = 734;
            public const int Form_2019_Num = 784;
            public const int Form_2024_Num = 1052;
            public const string Form_2019_ID = "9B6A28DF-4831-4611-B8CF-22665D82457A";
            public const string Form_2024_ID = "108056EB-34E9-48CA-8CF1-8E46A9F93097";

            /// <summary>
            /// Only three Guids: the type and the two forms that have ID strings.
            /// </summary>
            public static readonly Guid Type_Guid = new Guid("299E3B3E-AA1E-497D-B6D3-0D3BCA47B0F7");
            public static readonly Guid Form_2019_Guid = new Guid("9B6A28DF-4831-4611-B8CF-22665D82457A");
            public static readonly Guid Form_2024_Guid = new Guid("108056EB-34E9-48CA-8CF1-8E46A9F93097");
        }

        /// <summary>
        /// A separate type from Fuoks, with a single 2024 form numbered 1065 that differs from
        /// Fuoks' own 2024 form number of 1052.
        /// </summary>
        public static class FuoksAsFile {
            public const string Type_ID = "654918B2-B68E-4B2B-98E2-A30E8EEF6AEA";
            public const int Form_2024_Num = 1065;
            public const string Form_2024_ID = "D565EB54-3BEF-4AEC-85D2-7D2044F68AA6";

            public static readonly Guid Type_Guid = new Guid("654918B2-B68E-4B2B-98E2-A30E8EEF6AEA");
            public static readonly Guid Form_2024_Guid = new Guid("D565EB54-3BEF-4AEC-85D2-7D2044F68AA6");
        }

        /// <summary>
        /// Type-only group with no numbers and no forms.
        /// </summary>
        public static class Edupr {
            public const string Type_ID = "8D2D7FBE-206B-4760-8532-3363D2E08117";

            public static readonly Guid Type_Guid = new Guid("8D2D7FBE-206B-4760-8532-3363D2E08117");
        }
        /// <summary>
        /// Its one form has a six-digit suffix like the PropertyOrg forms, and it carries a number,
        /// an ID string and a Guid.
        /// </summary>
        public static class Envd {
            public const int Type_Num = 388;
            public const string Type_ID = "ACA7B30E-3903-4DA0-B160-41C942C21A6E";
            public const int Form_201807_Num = 733;
            public const string Form_201807_ID = "B7F23F17-4E4D-4DF6-B40D-0E730B594332";

            public static readonly Guid Type_Guid = new Guid("ACA7B30E-3903-4DA0-B160-41C942C21A6E");
            public static readonly Guid Form_201807_Guid = new Guid("B7F23F17-4E4D-4DF6-B40D-0E730B594332");
        }

        /// <summary>
        /// The brace style differs from the other groups but the members follow the same pattern.
        /// The second form's suffix, 2016_2, is used the same way in all three of its members.
        /// </summary>
        public static class ForeignPayments
        {
            public const int Type_Num = 43;
            public const string Type_ID = "164C54E9-F6CB-4691-A7EB-3E06AD442EFA";
            public const int Form_2004_Num = 177;
            public const int Form_2016_2_Num = 624;
            public const string Form_2004_ID = "1246CCC7-0DAF-46D9-9E26-D7C143661AFA";
            public const string Form_2016_2_ID = "B8EF2506-E991-425F-BDDA-2E9B7E9A791E";

            public static readonly Guid Type_Guid = new Guid("164C54E9-F6CB-4691-A7EB-3E06AD442EFA");
            public static readonly Guid Form_2004_Guid = new Guid("1246CCC7-0DAF-46D9-9E26-D7C143661AFA");
            public static readonly Guid Form_2016_2_Guid = new Guid("B8EF2506-E991-425F-BDDA-2E9B7E9A791E");
        }

        /// <summary>
        /// The seven Taxmon groups take consecutive Type_Num values from 428 to 434 and consecutive
        /// Form_2020_Num values from 815 to 821, following the digit after Taxmon_. Each has one
        /// 2020 form with every identifier.
        /// </summary>
        public static class Taxmon_1_1110301 {
            public const int Type_Num = 428;
            public const string Type_ID = "E286535F-6087-4146-A550-CDBBA9B06D53";
            public const int Form_2020_Num = 815;
            public const string Form_2020_ID = "A8B6EA1C-CE66-4198-B6C1-C50C4D676919";

            public static readonly Guid Type_Guid = new Guid("E286535F-6087-4146-A550-CDBBA9B06D53");
            public static readonly Guid Form_2020_Guid = new Guid("A8B6EA1C-CE66-4198-B6C1-C50C4D676919");
        }

        /// <summary>
        /// Second of the Taxmon series, with Type_Num 429 and form number 816.
        /// </summary>
        public static class Taxmon_2_1110303 {
            public const int Type_Num = 429;
            public const string Type_ID = "DF1578FD-B607-4AA1-A4B5-6469283B133B";
            public const int Form_2020_Num = 816;
            public const string Form_2020_ID = "E1CF080C-4282-420B-BA16-750884A8E31F";

            public static readonly Guid Type_Guid = new Guid("DF1578FD-B607-4AA1-A4B5-6469283B133B");
            public static readonly Guid Form_2020_Guid = new Guid("E1CF080C-4282-420B-BA16-750884A8E31F");
        }

        /// <summary>
        /// Third of the series, with 430 and 817. The number at the end of its name does not follow
        /// the series order, so the series has to be matched by the digit after Taxmon_, not by the
        /// name's last part.
        /// </summary>
        public static class Taxmon_3_1125315 {
            public const int Type_Num = 430;
            public const string Type_ID = "670F6349-4CF7-4FCC-A2AE-1860EE20435B";
            public const int Form_2020_Num = 817;
            public const string Form_2020_ID = "960B556E-0922-4345-8E89-1BD83284108C";

            public static readonly Guid Type_Guid = new Guid("670F6349-4CF7-4FCC-A2AE-1860EE20435B");
            public static readonly Guid Form_2020_Guid = new Guid("960B556E-0922-4345-8E89-1BD83284108C");
        }

        public static class Taxmon_4_1110302 {
            public const int Type_Num = 431;
            public const string Type_ID = "2A817399-91A3-4E06-8BD3-CC6CAA6DD128";
            public const int Form_2020_Num = 818;
            public const string Form_2020_ID = "B628E4D4-9E90-40D6-9CE5-AB6C3E25F0DA";

            public static readonly Guid Type_Guid = new Guid("2A817399-91A3-4E06-8BD3-CC6CAA6DD128");
            public static readonly Guid Form_2020_Guid = new Guid("B628E4D4-9E90-40D6-9CE5-AB6C3E25F0DA");
        }

        public static class Taxmon_5_1110304 {
            public const int Type_Num = 432;
            public const string Type_ID = "F33A3EE7-5318-4D78-9EC3-C68E1E718B3E";
            public const int Form_2020_Num = 819;
            public const string Form_2020_ID = "836AE564-2FD5-4E30-B9D4-E4E16BCF238A";

            public static readonly Guid Type_Guid = new Guid("F33A3EE7-5318-4D78-9EC3-C68E1E718B3E");
            public static readonly Guid Form_2020_Guid = new Guid("836AE564-2FD5-4E30-B9D4-E4E16BCF238A");
        }

        /// <summary>
        /// Sixth of the series, with 433 and 820.
        /// </summary>
        public static class Taxmon_6_1125332 {
            public const int Type_Num = 433;
            public const string Type_ID = "6EA0C1EE-1B04-4535-8E3B-FBB0843BD58C";
            public const int Form_2020_Num = 820;
            public const string Form_2020_ID = "12F98931-5019-4E9B-A7FF-EA5C2A196B72";

            public static readonly Guid Type_Guid = new Guid("6EA0C1EE-1B04-4535-8E3B-FBB0843BD58C");
            public static readonly Guid Form_2020_Guid = new Guid("12F98931-5019-4E9B-A7FF-EA5C2A196B72");
        }

        public static class Taxmon_7_1125331 {
            public const int Type_Num = 434;
            public const string Type_ID = "EB3DD3A9-1983-4DA8-849B-68B46527DA7B";
            public const int Form_2020_Num = 821;
            public const string Form_2020_ID = "2EA324D4-8699-4F31-8248-DBB4439BAED9";

            public static readonly Guid Type_Guid = new Guid("EB3DD3A9-1983-4DA8-849B-68B46527DA7B");
            public static readonly Guid Form_2020_Guid = new Guid("2EA324D4-8699-4F31-8248-DBB4439BAED9");
        }

        /// <summary>
        /// The four Trackware groups take consecutive Type_Num values from 454 to 457. In each of
        /// them, the number at the end of the class name equals its Form_2021_Num.
        /// </summary>
        public static class Trackware_01_865 {
            public const int    Type_Num  = 454;
            public const string Type_ID   = "48E5AE2D-282E-463C-9ABE-03ADB6A09AEE";
            public const int    Form_2021_Num = 865;
            public const string Form_2021_ID = "B4025629-D489-4B48-BCF8-FB7008A14CF3";

            public static readonly Guid Type_Guid = new Guid("48E5AE2D-282E-463C-9ABE-03ADB6A09AEE");
            public static readonly Guid Form_2021_Guid = new Guid("B4025629-D489-4B48-BCF8-FB7008A14CF3");
        }

        /// <summary>
        /// Second Trackware group, with Type_Num 455 and form 866. It has all three identifiers for
        /// both the type and the form.
        /// </summary>
        public static class Trackware_02_866 {
            public const int    Type_Num  = 455;
            public const string Type_ID   = "9BCD012A-DC50-4029-9B36-A708C02610D5";
            public const int    Form_2021_Num = 866;
            public const string Form_2021_ID = "4C9AEF25-31C8-4F9B-A33B-E04B3CA35980";

            public static readonly Guid Type_Guid = new Guid("9BCD012A-DC50-4029-9B36-A708C02610D5");
            public static readonly Guid Form_2021_Guid = new Guid("4C9AEF25-31C8-4F9B-A33B-E04B3CA35980");
        }

        public static class Trackware_03_867 {
            public const int Type_Num = 456;
            public const string Type_ID = "0EA651CA-DB61-429C-9F7B-880ED328FBF1";
            public const int Form_2021_Num = 867;
            public const string Form_2021_ID = "9CF67F2E-ECCC-40EF-B0FE-0E268BA55B16";

            public static readonly Guid Type_Guid = new Guid("0EA651CA-DB61-429C-9F7B-880ED328FBF1");
            public static readonly Guid Form_2021_Guid = new Guid("9CF67F2E-ECCC-40EF-B0FE-0E268BA55B16");
        }

        /// <summary>
        /// Last Trackware group, with Type_Num 457 and form 868.
        /// </summary>
        public static class Trackware_04_868 {
            public const int Type_Num = 457;
            public const string Type_ID = "C3D7EE9E-5035-4572-9CB9-DD3F7CA5AF4B";
            public const int Form_2021_Num = 868;
            public const string Form_2021_ID = "460A9BD2-F0A5-4C29-B603-4EBEFF99697D";

            public static readonly Guid Type_Guid = new Guid("C3D7EE9E-5035-4572-9CB9-DD3F7CA5AF4B");
            public static readonly Guid Form_2021_Guid = new Guid("460A9BD2-F0A5-4C29-B603-4EBEFF99697D");
        }

        /// <summary>
        /// Three form numbers (844, 990 and 1078) with no matching ID strings or Guids, and no
        /// Type_Num. Only the type has a string and a Guid.
        /// </summary>
        public static class InoBig {
            public const string Type_ID = "CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2";
            public const int Form_2021_Num = 844;
            public const int Form_2024_Num = 990;
            public const int Form_2026_Num = 1078;

            public static readonly Guid Type_Guid = new Guid("CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2");
        }

        /// <summary>
        /// One 2023 form under Type_Num 488.
        /// </summary>
        public static class Esn_Notif_1110355 {
            public const int Type_Num = 488;
            public const string Type_ID = "448A9386-73C9-439C-9171-FC878561EBB9";
            public const int Form_2023_Num = 945;
            public const string Form_2023_ID = "B392BCBD-872A-424A-B5D9-768E6F175F05";

            public static readonly Guid Type_Guid = new Guid("448A9386-73C9-439C-9171-FC878561EBB9");
            public static readonly Guid Form_2023_Guid = new Guid("B392BCBD-872A-424A-B5D9-768E6F175F05");
        }

        /// <summary>
        /// A separate type from Esn_Notif_1110355, with Type_Num 528 and a 2024 form. A newer form
        /// is added here as a new group rather than as another form of the earlier one.
        /// </summary>
        public static class Esn_Notif_1110355_2 {
            public const int Type_Num             = 528;
            public const string Type_ID           = "77AF55A6-BFFD-4297-AAE4-1185A1D3AB3B";
            public const int Form_2024_Num        = 997;
            public const string Form_2024_ID      = "AD9693E9-EE5D-4854-B8B3-85E379191C53";

            public static readonly Guid Type_Guid = new Guid("77AF55A6-BFFD-4297-AAE4-1185A1D3AB3B");
            public static readonly Guid Form_2024_Guid = new Guid("AD9693E9-EE5D-4854-B8B3-85E379191C53");
        }

        /// <summary>
        /// The nine Warrant003 groups each hold one form. Their Type_Num values in file order are
        /// 514, 536, 545, 544, 531, 550, 557, 558 and 559, so a new group's numbers cannot be taken
        /// from its neighbour in the file.
        /// </summary>
        public static class Warrant003 {
            public const int Type_Num = 514;
            public const string Type_ID = "E8663E4E-BFC0-41E1-86F3-33EA82A732FD";
            public const int Form_2023_Num = 974;
            public const string Form_2023_ID = "37A978EB-ECF3-4D58-B0D8-9FEB2420680D";

            public static readonly Guid Type_Guid = new Guid("E8663E4E-BFC0-41E1-86F3-33EA82A732FD");
            public static readonly Guid Form_2023_Guid = new Guid("37A978EB-ECF3-4D58-B0D8-9FEB2420680D");
        }

        /// <summary>
        /// Type_Num 536 and form number 1024. The number 536 also appears as Fuoks' Form_2012_Num,
        /// so type numbers and form numbers share a range and must not be compared with each other.
        /// </summary>
        public static class Warrant003_Ofr {
            public const int Type_Num = 536;
            public const string Type_ID = "B43A0B74-AFD6-4EB6-B019-EAA0AACEE133";
            public const int Form_2023_Num = 1024;
            public const string Form_2023_ID = "538B81BA-9266-47B3-9093-66156FC4E2A3";

            public static readonly Guid Type_Guid = new Guid("B43A0B74-AFD6-4EB6-B019-EAA0AACEE133");
            public static readonly Guid Form_2023_Guid = new Guid("538B81BA-9266-47B3-9093-66156FC4E2A3");
        }

        /// <summary>
        /// Declared before Warrant003_Rosstat but holds the higher numbers, 545 and 1062 against
        /// 544 and 1058.
        /// </summary>
        public static class Warrant003_Fns {
            public const int Type_Num = 545;
            public const string Type_ID = "C2CF4A0E-1C41-4C4C-85D4-E4498074AD5E";
            public const int Form_2025_Num = 1062;
            public const string Form_2025_ID = "7B0B7C87-568C-442B-A05F-83D1D2AB967F";

            public static readonly Guid Type_Guid = new Guid("C2CF4A0E-1C41-4C4C-85D4-E4498074AD5E");
            public static readonly Guid Form_2025_Guid = new Guid("7B0B7C87-568C-442B-A05F-83D1D2AB967F");
        }

        public static class Warrant003_Rosstat {
            public const int Type_Num = 544;
            public const string Type_ID = "B2CE4782-BB90-4C61-8FC1-624245F6CD01";
            public const int Form_2025_Num = 1058;
            public const string Form_2025_ID = "44793991-07F5-414A-B26F-1C3342CAED2E";

            public static readonly Guid Type_Guid = new Guid("B2CE4782-BB90-4C61-8FC1-624245F6CD01");
            public static readonly Guid Form_2025_Guid = new Guid("44793991-07F5-414A-B26F-1C3342CAED2E");
        }

        /// <summary>
        /// Its 2024 form is the earliest in the Warrant003 series after the base group's 2023 form
        /// and the 2023 form of Warrant003_Ofr.
        /// </summary>
        public static class Warrant003_B2G {
            public const int Type_Num = 531;
            public const string Type_ID = "5DFA4FB8-D586-4E71-B264-D711F11D5F3B";
            public const int Form_2024_Num = 1004;
            public const string Form_2024_ID = "4A76DE8B-D507-4775-9B21-4C134260E5CC";

            public static readonly Guid Type_Guid = new Guid("5DFA4FB8-D586-4E71-B264-D711F11D5F3B");
            public static readonly Guid Form_2024_Guid = new Guid("4A76DE8B-D507-4775-9B21-4C134260E5CC");
        }

        public static class Warrant003_Fsrar {
            public const int Type_Num = 550;
            public const string Type_ID = "1E4A412A-059B-475B-B32D-6BB0247963E7";
            public const int Form_2025_Num = 1075;
            public const string Form_2025_ID = "2EC5F93F-FEE6-4D71-AEA6-A8D842F57394";

            public static readonly Guid Type_Guid = new Guid("1E4A412A-059B-475B-B32D-6BB0247963E7");
            public static readonly Guid Form_2025_Guid = new Guid("2EC5F93F-FEE6-4D71-AEA6-A8D842F57394");
        }

        /// <summary>
        /// This group and the next two take consecutive Type_Num values (557 to 559) and
        /// consecutive 2026 form numbers (1106 to 1108).
        /// </summary>
        public static class Warrant003_Epd_Cprr {
            public const int Type_Num = 557;
            public const string Type_ID = "3496F17F-02A8-4339-A657-ED30C6F757FA";
            public const int Form_2026_Num = 1106;
            public const string Form_2026_ID = "BC95E526-251F-4455-9038-0A615830AD09";

            public static readonly Guid Type_Guid = new Guid("3496F17F-02A8-4339-A657-ED30C6F757FA");
            public static readonly Guid Form_2026_Guid = new Guid("BC95E526-251F-4455-9038-0A615830AD09");
        }

        public static class Warrant003_Spot_Cprr {
            public const int Type_Num = 558;
            public const string Type_ID = "B7B7521C-BB72-4AD2-98B2-932D352BE3BE";
            public const int Form_2026_Num = 1107;
            public const string Form_2026_ID = "056B2481-7027-4C30-9D78-955B65A88101";

            public static readonly Guid Type_Guid = new Guid("B7B7521C-BB72-4AD2-98B2-932D352BE3BE");
            public static readonly Guid Form_2026_Guid = new Guid("056B2481-7027-4C30-9D78-955B65A88101");
        }

        /// <summary>
        /// Last of the three consecutive 2026 groups, with 559 and 1108.
        /// </summary>
        public static class Warrant003_Revoke_Cprr {
            public const int Type_Num = 559;
            public const string Type_ID = "F47019C2-1C62-41C6-8B2A-B9ED6889A615";
            public const int Form_2026_Num = 1108;
            public const string Form_2026_ID = "E825CD97-B92F-4CE3-95DB-F53BBA145DE6";

            public static readonly Guid Type_Guid = new Guid("F47019C2-1C62-41C6-8B2A-B9ED6889A615");
            public static readonly Guid Form_2026_Guid = new Guid("E825CD97-B92F-4CE3-95DB-F53BBA145DE6");
        }

        /// <summary>
        /// No Type_Num. The number inside the class name equals its Form_2024_Num of 1067.
        /// </summary>
        public static class Uoks1067_0023 {
            public const string Type_ID = "01A14EB0-753C-4381-B764-41915F29F741";
            public const int Form_2024_Num = 1067;
            public const string Form_2024_ID = "53F0947B-27EE-40E0-8E6F-7DE2F643C4EE";

            public static readonly Guid Type_Guid = new Guid("01A14EB0-753C-4381-B764-41915F29F741");
            public static readonly Guid Form_2024_Guid = new Guid("53F0947B-27EE-40E0-8E6F-7DE2F643C4EE");
        }
        /// <summary>
        /// Same layout as Uoks1067_0023, with form number 1071, and both its type and its form have
        /// an ID string and a Guid.
        /// </summary>
        public static class ConsFinMGK_0023 {
            public const string Type_ID = "24D5928A-4151-4980-B278-9FBDEBAF4009";
            public const int Form_2024_Num = 1071;
            public const string Form_2024_ID = "17A16A91-3A9D-4966-8435-FF29D1B5BFD4";

            public static readonly Guid Type_Guid = new Guid("24D5928A-4151-4980-B278-9FBDEBAF4009");
            public static readonly Guid Form_2024_Guid = new Guid("17A16A91-3A9D-4966-8435-FF29D1B5BFD4");
        }
    }
}
