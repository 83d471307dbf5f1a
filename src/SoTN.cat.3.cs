using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static sotn.Boss.Boss_cat;
using static sotn.Boss.Boss_dat;
using static sotn.Caverns.Caverns_cat;
using static sotn.Caverns.Caverns_dat;
using static sotn.Chapel.Chapel_cat;
using static sotn.Chapel.Chapel_dat;
using static sotn.ChapelDungeon.ChapelDungeon_cat;
using static sotn.ChapelDungeon.ChapelDungeon_dat;
using static sotn.ChapelToCavern.ChapelToCavern_cat;
using static sotn.ChapelToCavern.ChapelToCavern_dat;
using static sotn.Credits.Credits_cat;
using static sotn.Credits.Credits_dat;
using static sotn.Disk.Disk_cat;
using static sotn.Disk.Disk_dat;
using static sotn.Doppel.Doppel_cat;
using static sotn.Doppel.Doppel_dat;
using static sotn.Dracula.Dracula_cat;
using static sotn.Dracula.Dracula_dat;
using static sotn.Ending.Ending_cat;
using static sotn.Ending.Ending_dat;
using static sotn.Garden.Garden_cat;
using static sotn.Garden.Garden_dat;
using static sotn.GardenToChapel.GardenToChapel_cat;
using static sotn.GardenToChapel.GardenToChapel_dat;
using static sotn.IW.IW_cat;
using static sotn.IW.IW_dat;
using static sotn.Library.Library_cat;
using static sotn.Library.Library_dat;
using static sotn.Lion.Lion_cat;
using static sotn.Lion.Lion_dat;
using static sotn.Lizard.Lizard_cat;
using static sotn.Lizard.Lizard_dat;
using static sotn.Marble.Marble_cat;
using static sotn.Marble.Marble_dat;
using static sotn.MarbleToCaverns.MarbleToCaverns_cat;
using static sotn.MarbleToCaverns.MarbleToCaverns_dat;
using static sotn.Mine.Mine_cat;
using static sotn.Mine.Mine_dat;
using static sotn.Ossuary.Ossuary_cat;
using static sotn.Ossuary.Ossuary_dat;
using static sotn.Overlay.Overlay_cat;
using static sotn.Overlay.Overlay_dat;
using static sotn.OverlayBase.OverlayBase_cat;
using static sotn.OverlayBase.OverlayBase_dat;
using static sotn.OverlayHead.OverlayHead_cat;
using static sotn.OverlayHead.OverlayHead_dat;
using static sotn.OverlayMenu.OverlayMenu_cat;
using static sotn.OverlayMenu.OverlayMenu_dat;
using static sotn.Race.Race_cat;
using static sotn.Race.Race_dat;
using static sotn.Replay.Replay_cat;
using static sotn.Replay.Replay_dat;
using static sotn.Rooster.Rooster_cat;
using static sotn.Rooster.Rooster_dat;
using static sotn.Scylla.Scylla_cat;
using static sotn.Scylla.Scylla_dat;
using static sotn.ScyllaToCastle.ScyllaToCastle_cat;
using static sotn.ScyllaToCastle.ScyllaToCastle_dat;
using static sotn.Shaft.Shaft_cat;
using static sotn.Shaft.Shaft_dat;
using static sotn.Tower.Tower_cat;
using static sotn.Tower.Tower_dat;
using static sotn.Tunnel.Tunnel_cat;
using static sotn.Tunnel.Tunnel_dat;
using static sotn.Turtle.Turtle_cat;
using static sotn.Turtle.Turtle_dat;
using static sotn.Vaporware.Vaporware_cat;
using static sotn.Vaporware.Vaporware_dat;
using static sotn.Wrecked.Wrecked_cat;
using static sotn.Wrecked.Wrecked_dat;

namespace Recompiled 
{
public static partial class SoTN_cat
{
    /// <summary>
    /// Clears several state fields of the current player object and stores the caller's byte as its
    /// facing value. The object pointer is a word at 0x8006C3B8 (0x80070000 - 0x3C48). Bytes +0x7C,
    /// +0x7D and +0x7E and halfwords +0x50 and +0x52 are set to 0. Halfword +0x2C gets A0 &amp;
    /// 0xFF, so A0 = 0x1234 stores 0x0034, and its high byte is always 0. On return, A0 holds the
    /// masked value and V0 and V1 hold the pointer, so the caller sees those registers changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CDDD8_cat(CpuContext c, IMemory m)
    {
        // This is a direct cast, so an IMemory that is not a PSMemory throws InvalidCastException
        // before any write. The pointer is read from its slot again before each group of stores
        // rather than kept in a local. A store that changed the slot would therefore show up in
        // the later stores, so keep these reloads and their order.
        var mem = (PSMemory)m;
        // 0x801CDDD8: lui         $v0, 0x8007
        c.V0 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDDDC: lw          $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
        // 0x801CDDE0: sb          $zero, 0x7c($v0)
        mem.WriteU8((uint)(c.V0 + 124), (byte)((byte)((c.Zero) & 0xFF)));
        // 0x801CDDE4: lui         $v1, 0x8007
        c.V1 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDDE8: lw          $v1, -0x3c48($v1)
        c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
        // 0x801CDDEC: sh          $zero, 0x50($v0)
        mem.WriteU16((uint)(c.V0 + 80), (ushort)((ushort)((c.Zero) & 0xFFFF)));
        // 0x801CDDF0: sh          $zero, 0x52($v0)
        mem.WriteU16((uint)(c.V0 + 82), (ushort)((ushort)((c.Zero) & 0xFFFF)));
        // 0x801CDDF4: sb          $zero, 0x7d($v1)
        mem.WriteU8((uint)(c.V1 + 125), (byte)((byte)((c.Zero) & 0xFF)));
        // 0x801CDDF8: lui         $v0, 0x8007
        c.V0 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDDFC: lw          $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
        // 0x801CDE00: sb          $zero, 0x7e($v0)
        mem.WriteU8((uint)(c.V0 + 126), (byte)((byte)((c.Zero) & 0xFF)));
        // 0x801CDE04: lui         $v0, 0x8007
        c.V0 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDE08: lw          $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
        // 0x801CDE0C: andi        $a0, $a0, 0xff
        c.A0 = c.A0 & 255u;
        // 0x801CDE10: sh          $a0, 0x2c($v0)
        mem.WriteU16((uint)(c.V0 + 44), (ushort)((ushort)((c.A0) & 0xFFFF)));
        // 0x801CDE14: jr          $ra
        // 0x801CDE18: nop
        return;
    }
}

}
