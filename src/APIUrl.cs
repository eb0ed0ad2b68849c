/*
 * Holds constant paths for cached more-games data and images, plus remote addresses for the
 * listing and its images.
 */
using UnityEngine;

public class APIUrl {
    
    public const string MORE_GAMES_RESOURCE_URL = "MoreGames/CachedJSON/games";

    public const string MORE_GAMES_IMAGE_RESOURCE_URL = "MoreGames/CachedImage/";

    public const string MORE_GAMES_IMAGE_URL = "https://games.example/common/images/";

    public const string MORE_GAMES_URL = "https://games.example/common/more.php";
}
