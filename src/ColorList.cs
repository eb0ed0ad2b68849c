/*
 * Builds a table of eighteen RGB colours in Awake and exposes it through a static instance. Each
 * colour is an ArrayList of three ints in the 0–255 range, stored under a key from 0 to 17. Cube
 * cycles through the keys by index and casts each component back to int.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColorList : MonoBehaviour
{
    /// <summary>
    /// Reassigned in every Awake with no duplicate check, so the last ColorList to wake is the one
    /// other scripts read.
    /// </summary>
    public static ColorList instance;
    /// <summary>
    /// Keys must stay contiguous from 0, because Cube steps its index from 0 to Count - 1 and reads
    /// list[index] directly.
    /// </summary>
    public Dictionary<int, ArrayList> list;

    /// <summary>
    /// There is no color5, and the field numbers do not match the dictionary keys.
    /// </summary>
    ArrayList color1, color2, color3, color4,
    color6, color7,
    color8, color9, color10,
    color11, color12, color13, color14, color15, color16,
    color17, color18, color19;

    void Awake()
    {
        instance = this;

        initColor();
        list = initList();
    }

    void initColor()
    {
        // Components are added in red, green, blue order, and readers take index 0, 1 and 2 in
        // that order.
        color1 = new ArrayList();
        color2 = new ArrayList();
        color3 = new ArrayList();
        color4 = new ArrayList();
        color6 = new ArrayList();
        color7 = new ArrayList();
        color8 = new ArrayList();
        color9 = new ArrayList();
        color10 = new ArrayList();
        color11 = new ArrayList();
        color12 = new ArrayList();
        color13 = new ArrayList();
        color14 = new ArrayList();
        color15 = new ArrayList();
        color16 = new ArrayList();
        color17 = new ArrayList();
        color18 = new ArrayList();
        color19 = new ArrayList();

        color1.Add(255); //Yellow 500
        color1.Add(202);
        color1.Add(40);

        color2.Add(255); //Orange 500
        color2.Add(167);
        color2.Add(38);

        color3.Add(255); //Deep Orange 500
        color3.Add(112);
        color3.Add(67);

        color4.Add(141); //Brown 400
        color4.Add(110);
        color4.Add(99);

        color6.Add(120); //Blue Grey 300
        color6.Add(144);
        color6.Add(156);

        color7.Add(239); //Red 400
        color7.Add(83);
        color7.Add(80);

        color8.Add(236); //Pink 500
        color8.Add(64);
        color8.Add(122);

        color9.Add(171); //Purple 300
        color9.Add(71);
        color9.Add(188);

        color10.Add(126); //Deep Purple 300
        color10.Add(87);
        color10.Add(194);

        color11.Add(92); //Indigo 400
        color11.Add(107);
        color11.Add(192);

        color12.Add(66); //Blue 400
        color12.Add(165);
        color12.Add(245);

        color13.Add(41); //Light Blue 400
        color13.Add(182);
        color13.Add(246);

        color14.Add(38); //Cyan 400
        color14.Add(198);
        color14.Add(218);

        color15.Add(38); //Teal 400
        color15.Add(166);
        color15.Add(154);

        color16.Add(102); //Green 400
        color16.Add(187);
        color16.Add(106);

        color17.Add(156); //Light Green 400
        color17.Add(204);
        color17.Add(101);

        color18.Add(212); //Lime 400
        color18.Add(225);
        color18.Add(87);

        color19.Add(255); //Yellow 400
        color19.Add(238);
        color19.Add(88);
    }

    Dictionary<int, ArrayList> initList()
    {
        Dictionary<int, ArrayList> temp = new Dictionary<int, ArrayList>();
        // Insertion order sets the cycle order, so color7 sits at key 8, between color10 and
        // color11. Dictionary.Add throws on a repeated key.
        temp.Add(0, color1);
        temp.Add(1, color2);
        temp.Add(2, color3);
        temp.Add(3, color4);
        temp.Add(4, color6);
        temp.Add(5, color8);
        temp.Add(6, color9);
        temp.Add(7, color10);
        temp.Add(8, color7);
        temp.Add(9, color11);
        temp.Add(10, color12);
        temp.Add(11, color13);
        temp.Add(12, color14);
        temp.Add(13, color15);
        temp.Add(14, color16);
        temp.Add(15, color17);
        temp.Add(16, color18);
        temp.Add(17, color19);
        return temp;
    }
}
