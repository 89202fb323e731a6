/*
 * Converts an English period alias into a numeric period id. Month names give 1 to 12, Quarter1 to
 * Quarter4 give 13 to 16, Else gives 17, and FirstSemester and SecondSemester give 19 and 20.
 */
namespace DrasaVex.Domain.Enums
{
    public static class Utils
    {
        public static int GetMonthId(string periodAlias)
        {
            int ageMonth = 0;
            // Matching is exact and case-sensitive. A null alias, or an unlisted one such as
            // "Year", matches no case and returns the initial 0. No alias produces 18, so the ids
            // are not contiguous.
            switch (periodAlias)
            {
                case "January":
                    ageMonth = 1;
                    break;
                case "February":
                    ageMonth = 2;
                    break;
                case "March":
                    ageMonth = 3;
                    break;
                case "April":
                    ageMonth = 4;
                    break;
                case "May":
                    ageMonth = 5;
                    break;
                case "June":
                    ageMonth = 6;
                    break;
                case "July":
                    ageMonth = 7;
                    break;
                case "August":
                    ageMonth = 8;
                    break;
                case "September":
                    ageMonth = 9;
                    break;
                case "October":
                    ageMonth = 10;
                    break;
                case "November":
                    ageMonth = 11;
                    break;
                case "December":
                    ageMonth = 12;
                    break;
                case "Quarter1":
                    ageMonth = 13;
                    break;
                case "Quarter2":
                    ageMonth = 14;
                    break;
                case "Quarter3":
                    ageMonth = 15;
                    break;
                case "Quarter4":
                    ageMonth = 16;
                    break;
                case "FirstSemester":
                    ageMonth = 19;
                    break;
                case "SecondSemester":
                    ageMonth = 20;
                    break;
                case "Else":
                    ageMonth = 17;
                    break;
            }

            return ageMonth;
        }
    }
}
