/*
 * Comparison operators, with separate plain and numeric equality variants, numbered 0 to 7.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Enums
{
    public enum Signs
    {

        Equally = 0,


        NotEqually = 1,

   
        NumberEqually = 2,

  
        NumberNotEqually = 3,

    
        More = 4,


        MoreOrEqually = 5,

     
        Less = 6,

     
        LessOrEqually = 7
    };
}
