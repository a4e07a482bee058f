// Stand-in for the maker's library outside this program: the tracker's product types.
namespace telmeren.PlanIO
{
    public enum ProductTypes
    {
        µCliMat,
        IdoShape,
        Ikelo,
        Ikela,
        Tatchi,
    }
}
