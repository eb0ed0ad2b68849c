using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The More page: one cell per game in the stored list, with its icon and name; tapping a cell opens
/// the game's page.
/// </summary>
public class MoreGames : MonoBehaviour
{
    public GameObject cell;
    public GameObject content;

    void Start()
    {
        SimpleJSON.JSONNode games = SimpleJSON.JSON.Parse(JSONService.GetJSONFromResources())["moreGames"];
        for (int i = 0; i < games.Count; i++)
        {
            var gameCell = (GameObject)Instantiate(cell);
            gameCell.name = games[i][0];
            gameCell.transform.parent = content.transform;
            gameCell.GetComponent<GamesCell>().url = JSONService.GetURL(games[i]);
            Texture2D icon = JSONService.LoadImage((string)games[i][2] + ".png");
            gameCell.GetComponent<Image>().sprite = Sprite.Create(icon, new Rect(0, 0, icon.width, icon.height), new Vector2(.5f, .5f));
            gameCell.transform.Find("Name").GetComponent<Text>().text = games[i][0];
        }
    }
}
