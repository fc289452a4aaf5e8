// Stand-in for Google Play services' Status (not rebuilt): the game's Result interface names it.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
