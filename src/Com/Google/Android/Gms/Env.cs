/*
 * C# interface shapes for Google Play Services types: a result that reports a status, a callback
 * that receives such a result, and a stats service whose player-stats load returns a pending
 * result.
 */
namespace Com.Google.Android.Gms
{
    namespace Common
    {
        namespace Api {
            public interface Result {

		        Status getStatus ();
	        }
	        /// <summary>
	        /// R is limited to Result types, so every callback can read a status.
	        /// </summary>
	        public interface ResultCallback<R>
                where R : Result {
		        void onResult(R arg_Result_1);
	        }	
        }
    }

    namespace Games
    {
        namespace Stats {
	        public interface Stats {

		        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	        }
	        public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {

		        PlayerStats getPlayerStats ();
	        }
        }
    }



}
