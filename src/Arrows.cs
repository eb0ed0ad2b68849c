/*
 * Shows a random subset of this four-slot arrow set for one turn and hides every other set. Show
 * clears the four direction flags and decides this turn's reversal odds and cap. The coroutine
 * then activates distinct slots, and each Arrow re-raises its own flag on enable.
 */
using UnityEngine;
using System.Collections;

public class Arrows : MonoBehaviour
{

    public GameObject[] arrows;
    /// <summary>
    /// Pairs each slot with a partner (0 with 1, 2 with 3). GetArrow uses it so two-arrow turns
    /// never pick a slot together with its partner.
    /// </summary>
    int[] ignoreArrow = new int[]{1, 0, 3, 2};
    bool isChanged;

    bool isItWrongDirectionTime;

    int maxArrowForWrongDirection;

    public void Show(Quaternion rotation)
    {

        isChanged = false;
        Singleton<Manage>.Instance.UP = false;
        Singleton<Manage>.Instance.DOWN = false;
        Singleton<Manage>.Instance.RIGHT = false;
        Singleton<Manage>.Instance.LEFT = false;

        // WrongDirection
        isItWrongDirectionTime = IsItWrongDirectionTime();
        GetMaxArrowForWrongDirection();

        StartCoroutine(OnShowingArrows(rotation));
    }

    public void Hide()
    {
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].SetActive(false);
        }
    }

    private bool IsItWrongDirectionTime () {
        if (Singleton<Difficulty>.Instance.wrongDirectionFrequency.ContainsKey(GlobalData.score)) {
            GlobalData.wrongDirectionFrequency = Singleton<Difficulty>.Instance.wrongDirectionFrequency[GlobalData.score];
        }
        // True with probability 1/frequency. The default 4 gives 1 in 4, and at score 3 the table
        // sets 2, giving 1 in 2. The value is stored globally, so it stays in force after the
        // score passes the key.
        return Random.Range(1, GlobalData.wrongDirectionFrequency + 1) == 1;
    }

    private void GetMaxArrowForWrongDirection () {
        if (Singleton<Difficulty>.Instance.wrongDirectionMaxArrow.ContainsKey(GlobalData.score)) {
            GlobalData.wrongDirectionMaxArrow = Singleton<Difficulty>.Instance.wrongDirectionMaxArrow[GlobalData.score];
        }
        // Random 1..max inclusive, so it is always 1 until score 3 raises the max to 4.
        maxArrowForWrongDirection = Random.Range(1, GlobalData.wrongDirectionMaxArrow + 1);
    }

    IEnumerator OnShowingArrows(Quaternion rotation)
    {

        for (int i = 0; i < Singleton<Manage>.Instance.rootArrowObjects.Length; i++) {
            if (Singleton<Manage>.Instance.rootArrowObjects[i] != gameObject) {
                Singleton<Manage>.Instance.rootArrowObjects[i].GetComponent<Arrows>().Hide();
            }
        }

        gameObject.transform.localRotation = rotation;
        bool[] excluded = {false, false, false, false};

        for (int i = 0; i < Difficulty.noOfArrow; i++)
        {

            // Show 2 Arrows
            if (Difficulty.noOfArrow == 2) {
                Show2Arrow();
                break;
            }

            int index = GetRandomIndex(excluded);
            // Excluding the chosen slot keeps later picks distinct; with at most four picks, at
            // least one slot is always free.
            excluded[index] = true;

            // WrongDirection
            if (isItWrongDirectionTime && TrueXTimesOutOfYTimes(maxArrowForWrongDirection, Difficulty.noOfArrow)) {
                // Each arrow is tested on its own with chance maxArrowForWrongDirection/noOfArrow
                // (for example 2 of 3, about 67%), so the number of reversed arrows varies.
                ShowArrow(index, false);
            } else {
                ShowArrow(index, true);
            }
        }

        yield return null;
    }

    private void TriggerForWrongDirection(GameObject arrow) {
        arrow.GetComponent<Arrow>().triggerToShowWrongDirection = true;
    }

    private void ShowArrow(int index, bool rightDirection=true)
    {
        if (rightDirection == false) {
            TriggerForWrongDirection(arrows[index]);
        }
        arrows[index].SetActive(true);
    }

    private int GetRandomIndex(bool[] excluded)
    {
        int[] set = {-1, -1, -1, -1};
        int count = 0;
        for (int i = 0; i < 4; i++)
        {
            if (excluded[i] == false)
            {
                set[count++] = i;
            }
        }
        int index = Random.Range(0, count);
        return set[index];
    }

    private bool TrueXTimesOutOfYTimes(int x, int y) {
        if (x >= y) {
            return true;
        }
        return Random.Range(1, y+1) <= x;
    }

    private void Show2Arrow () {
        int num1 = Random.Range(0, 4);

        // Each arrow is reversed with a 50% chance, regardless of isItWrongDirectionTime.
        ShowArrow(num1, GetRandomTrueFalse());
        ShowArrow(GetArrow(num1), GetRandomTrueFalse());
    }

    private int GetArrow (int num) {
        int[] set = {0, 0};
        int count = 0;
        for (int i = 0; i < ignoreArrow.Length; i++)
        {
            // For num 0, slot 0 and its partner 1 are skipped and set becomes {3, 2}, so the
            // second arrow comes from the other pair.
            if (num != ignoreArrow[i] && num != i) {
                set[count] = ignoreArrow[i];
                count++;
            }
        }
        return set[Random.Range(0, 2)];
    }

    private bool GetRandomTrueFalse () {
        int num = Random.Range(0, 2);
        if (num == 0) {
            return true;
        } else {
            return false;
        }
    }
}
