/*
 * Holds the default table of craftable gear, filled by the constructor, with one row per item and
 * six string columns. Going by the craft scripts that read rows of this shape, column 0 is the
 * name and sprite name under Gear/, 1 the description, 2 the price, 3 the owned quantity, 4 the
 * PlayerPrefs key that unlocks the item, and 5 the total crafted.
 */
using UnityEngine;

[System.Serializable]
public class ObjectData
{
    public string[,] array_Object;

    public ObjectData()
    {
        // All numbers are stored as text and turned back into numbers with int.Parse where they
        // are used.
        array_Object = new string[,]
        {
                {"First GX","Attack : 3 Speed : 5","100","0","Level_1_2","0"},
                {"Buf-92","Attack : 6 Speed : 2","150","0","Level_1_10","0"},
                {"Fast RT","Attack : 4 Speed : 4","200","0","Boss_1","0"},
                {"Gles 01","Attack : 3 Speed : 6","200","0","Boss_1","0"},
                {"Taffat-B","Attack : 5 Speed : 5","300","0","Level_2_10","0"},
                {"Magic Laser","Attack : 6 Speed : 4","500","0","Level_2_10","0"},
                {"Spectr 77","Attack : 7 Speed : 3","700","0","Boss_2","0"},
                {"Little Win","Attack : 5 Speed : 7","800","0","Boss_2","0"},
                {"Turf GT","Attack : 5 Speed : 8","1000","0","Level_3_5","0"},
                {"Present-Protecc","Protec the plane","1000","0","Level_3_5","0"},
                {"Fatal Bub","Attack : 10 Speed : 4","1100","0","Level_3_10","0"},
                {"Buffub Eyes","Attack : 6 Speed : 5","1500","0","Boss_3","0"},
                {"Second GX","Attack : 7 Speed : 7","1600","0","Boss_3","0"},
                {"Tri-Vag","Attack : 10 Speed : 6","2000","0","Level_4_5","0"},
                {"Ma-Sig 300","Attack : 6 Speed : 10","2500","0","Level_4_10","0"},
                {"Multi Particle","Attack : 2 Speed : 10","3600","0","Level_5_10","0"},
                {"Rainbow Otter","Attack : 30 Speed : 30","9999","0","Boss_5","0"}
        };
    }
}
