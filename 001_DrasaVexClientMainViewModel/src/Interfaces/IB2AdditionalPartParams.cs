namespace DrasaVex.Client.Main.ViewModel.Interfaces
{
    /// <summary>Marks a bag of extra parameters passed when an additional part is rendered.</summary>
    public interface IB2AdditionalPartParams
    {
    }
}
