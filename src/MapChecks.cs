/*
 * Holds fixed map coordinate tables as static arrays of (Col, Row, Region) tuples, one array per
 * category; no code here reads them. Every Region value is 1 or 2. The same Col and Row can recur
 * across tables, or within one table under a different Region, so telling entries apart takes all
 * three fields.
 */
namespace Recompiled;

/// <summary>
/// The fields are readonly, which stops reassigning an array but not overwriting its elements, so
/// any caller can change the shared table contents for all other users.
/// </summary>
public static class MapChecks
{
    /// <summary>
    /// The entry (40, 60) has Region 2 here, while KeyItems holds the same Col and Row with Region
    /// 1.
    /// </summary>
    public static readonly (int Col, int Row, int Region)[] Relics = new (int, int, int)[]
    {
        (240,  90, 1), (295,  40, 1), ( 80,  65, 1), ( 40,  60, 2), (305,  75, 1),
        ( 15, 175, 1), ( 75, 150, 1), (105,  95, 1), (155,  30, 1), (230,  15, 2),
        ( 95, 165, 1), (125, 145, 1), (170, 100, 1), (155,  40, 1), (275, 190, 1),
        (295,  75, 1), (245,  85, 1), ( 40, 195, 1), ( 65, 120, 1), (195,  20, 1),
        (260,  75, 1), (145, 205, 1), (100,  75, 1), (195, 200, 2), ( 25, 150, 2),
        (220, 185, 2), (115, 215, 2), (160,  65, 2),
    };

    public static readonly (int Col, int Row, int Region)[] KeyItems = new (int, int, int)[]
    {
        (225, 150, 1), ( 40,  60, 1), (160, 140, 1), (205, 240, 1),
    };

    public static readonly (int Col, int Row, int Region)[] Guarded = new (int, int, int)[]
    {
        ( 85, 235, 1), (200, 175, 1), (115,  75, 2), (215, 155, 2), (250, 130, 2),
    };

    /// <summary>
    /// The entry (65, 175, 2) also appears in Equipment.
    /// </summary>
    public static readonly (int Col, int Row, int Region)[] Spread = new (int, int, int)[]
    {
        (65, 175, 2), (70, 165, 2),
    };

    /// <summary>
    /// The entry (140, 235) appears under both Region 1 and Region 2. The Region 2 entries from
    /// (105, 210) to the end match Wanderer's Region 2 entries in the same order.
    /// </summary>
    public static readonly (int Col, int Row, int Region)[] Equipment = new (int, int, int)[]
    {
        ( 25, 175, 1), ( 50, 190, 1), ( 50, 130, 1), ( 80, 140, 1), (295, 100, 1),
        (245,  90, 1), (250,  75, 1), (230,  90, 1), (195,  25, 1), ( 30, 100, 1),
        ( 40,  90, 1), (135,  35, 1), (160,  95, 1), (150,  60, 1), (165,  75, 1),
        ( 65, 105, 1), (100, 105, 1), ( 95,  85, 1), ( 70,  95, 1), (175, 120, 1),
        (120, 180, 1), (200, 195, 1), (225, 190, 1), (155, 225, 1), (140, 235, 1),
        (120, 235, 1), (115, 235, 1), ( 80, 155, 1), (170, 110, 1), (295, 120, 1),
        (275,  50, 1), (245,  55, 1), (175,  15, 1), ( 20, 110, 1), ( 50,  85, 1),
        ( 70,  45, 1), (190, 175, 1), (185, 190, 1), (150, 235, 2), (140, 235, 2),
        (160, 210, 2), (120, 210, 2), ( 20, 210, 2), ( 70, 195, 2), (220, 210, 2),
        (150, 175, 2), (155, 155, 2), (220, 165, 2), (235, 110, 2), ( 20, 130, 2),
        (140, 130, 2), (205,  80, 2), (275,  55, 2), (170,  45, 2), (195,  15, 2),
        (200,  15, 2), (215,  80, 2), ( 65, 175, 2), (105, 210, 2), ( 40, 200, 2),
        (275, 190, 2), (215, 145, 2), (255,  85, 2), (130, 105, 2), (190,  55, 2),
        (265,  60, 2), ( 70, 160, 2), ( 75, 160, 2),
    };

    /// <summary>
    /// The entry (305, 75, 2) shares its Col and Row with a Region 1 entry in Relics. The entry
    /// (120, 235, 2) does the same with a Region 1 entry in Equipment.
    /// </summary>
    public static readonly (int Col, int Row, int Region)[] Tourist = new (int, int, int)[]
    {
        (300, 130, 1), (255,  25, 1), (125, 195, 1), ( 80,  90, 1), ( 95, 105, 1),
        (120, 235, 2), (250, 145, 2), (155, 150, 2), ( 85, 145, 2), (185,  95, 2),
        (135,  60, 2), (110,  10, 2), (305,  75, 2),
    };

    /// <summary>
    /// The entries follow the order of the matching Equipment entries. They differ only at (10,
    /// 120) and (180, 175), where Equipment has (20, 110) and (190, 175).
    /// </summary>
    public static readonly (int Col, int Row, int Region)[] Wanderer = new (int, int, int)[]
    {
        ( 80, 155, 1), (170, 110, 1), (295, 120, 1), (275,  50, 1), (245,  55, 1),
        (175,  15, 1), ( 10, 120, 1), ( 50,  85, 1), ( 70,  45, 1), (180, 175, 1),
        (185, 190, 1), (105, 210, 2), ( 40, 200, 2), (275, 190, 2), (215, 145, 2),
        (255,  85, 2), (130, 105, 2), (190,  55, 2), (265,  60, 2), ( 70, 160, 2),
        ( 75, 160, 2),
    };
}
