/*
 * Steps an entity through five states held at offset 44, each chosen through a table of handler
 * addresses. State 0 initialises the entity, gets a slot index from a routine reached through a
 * pointer, keeps it at +100, and reads a width and height from the byte stream at +124 into +128
 * and +130. State 1 clears an area with ClearImage and fills the slot's linked node list with
 * positions around the entity. State 2 clears a buffer, feeds each stream byte to BO0_BlitChar and
 * passes the buffer to LoadTPage. State 3 shifts the outer nodes over eight calls, and state 4
 * waits for a count before destroying the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo0 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityMessageBox(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
    c.SP = c.SP - 80;
    mem.WriteU32(c.SP + 56, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 72, c.RA);
    mem.WriteU32(c.SP + 68, c.S3);
    mem.WriteU32(c.SP + 64, c.S2);
    mem.WriteU32(c.SP + 60, c.S1);
    c.V1 = mem.ReadU16(c.S0 + 44);
    c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
    // State values of 5 or more skip the table and only restore the saved registers.
    if (c.V0 != 0) goto LabelB0;
    c.V0 = c.V1 << 2;
    goto LabelB9;
LabelB0:
    c.V0 = c.V1 << 2;
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32(c.At - 26688);
    {
        uint b = c.V0;
        // Only these five addresses are handled inline; any other table entry is called through
        // the dispatcher, and the method returns at once.
        if (b == 2149330420) goto LabelC0;
        if (b == 2149330648) goto LabelC1;
        if (b == 2149331124) goto LabelC2;
        if (b == 2149331340) goto LabelC3;
        if (b == 2149331600) goto LabelC16;
    }
    
    Dispatcher.Call(c, m, c.V0);
    return;
    LabelC0:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1536;
    c.RA = 2149330436;
    BO0_InitializeEntity(c, m);
    c.V1 = 65536;
    c.V0 = mem.ReadU32(c.S0 + 52);
    c.A0 = mem.ReadU16(c.S0 + 48);
    // Sets bit 16 and flips bit 27 of the flag word at +52. A zero +48 is given a default of 96,
    // which state 4 later uses as its limit.
    c.V0 = c.V0 | c.V1;
    c.V1 = 134217728;
    c.V0 = c.V0 ^ c.V1;
    if (c.A0 != 0) goto LabelB3;
    mem.WriteU32(c.S0 + 52, c.V0);
    c.V0 = 96;
    mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
    goto LabelB4;
LabelB3:
    mem.WriteU32(c.S0 + 52, c.V0);
LabelB4:
    c.A0 = 4;
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14408);
    c.A1 = 3;
    c.RA = 2149330500;
    Dispatcher.Call(c, m, c.V0);
    // The 16-bit result is sign-extended, so -1 means no slot was obtained. In that case the state
    // is reset to 0 so the next call tries again.
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.A0 == c.V0) goto LabelB5;
    c.V0 = c.A0 << 1;
    goto LabelB6;
LabelB5:
    c.V0 = c.A0 << 1;
    mem.WriteU16(c.S0 + 44, (ushort)(0));
    goto LabelB7;
// Slot entries are 52 bytes apart: the shifts compute ((i*3)*4 + i)*4 = 52*i, so slot 2 starts 104
// bytes past the table base.
LabelB6:
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A1 = c.V0 + c.V1;
    c.V0 = mem.ReadU32(c.S0 + 52);
    c.V1 = 8388608;
    mem.WriteU32(c.S0 + 100, c.A0);
    c.V0 = c.V0 | c.V1;
    if (c.A1 == 0) goto LabelB8;
    mem.WriteU32(c.S0 + 52, c.V0);
    c.V0 = 8;
// Follows the link word at offset 0 of each node, storing 8 into every node's +50.
LabelC4:
    Interrupts.Poll(c, m);
    mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
    c.A1 = mem.ReadU32(c.A1);
    if (c.A1 != 0) goto LabelC4;
    goto LabelB24;
LabelB8:
    mem.WriteU32(c.S0 + 52, c.V0);
LabelB24:
    c.A0 = mem.ReadU32(c.S0 + 124);
    c.V0 = mem.ReadU8(c.A0);
    mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
    c.V0 = mem.ReadU32(c.S0 + 124);
    c.V1 = mem.ReadU8(c.A0 + 1);
    c.V0 = c.V0 + 2;
    mem.WriteU32(c.S0 + 124, c.V0);
    mem.WriteU16(c.S0 + 130, (ushort)(c.V1));
LabelB7:
    goto LabelB9;
LabelC1:
    c.A0 = c.SP + 32;
    c.A1 = 0;
    c.A2 = 0;
    c.V0 = 384;
    mem.WriteU16(c.SP + 34, (ushort)(c.V0));
    c.V0 = 64;
    mem.WriteU16(c.SP + 32, (ushort)(0));
    mem.WriteU16(c.SP + 36, (ushort)(c.V0));
    c.V0 = mem.ReadU16(c.S0 + 130);
    c.A3 = 0;
    mem.WriteU16(c.SP + 38, (ushort)(c.V0));
    c.RA = 2149330696;
    SoTN_main.ClearImage(c, m);
    c.V1 = mem.ReadU32(c.S0 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A1 = c.V0 + c.V1;
    if (c.A1 != 0) goto LabelB25;
    c.A2 = 0;
    goto LabelC5;
LabelB25:
    c.A2 = 0;
    c.A0 = 128;
LabelC9:
    Interrupts.Poll(c, m);
    if (c.A2 == 0) goto LabelB10;
    c.V0 = 3;
    goto LabelB11;
LabelB10:
    c.V0 = 3;
    // Node 0 gets one position: the entity x at +2 and y at +6, each minus half the width or
    // height, with the size bytes in +24 and +25. For example, x 160 with width 96 gives 112.
    c.V0 = 6;
    mem.WriteU8(c.A1 + 7, (byte)(c.V0));
    c.V0 = 16;
    mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
    c.V0 = mem.ReadU16(c.S0 + 128);
    c.V1 = mem.ReadU16(c.S0 + 2);
    c.V0 = c.V0 >> 1;
    c.V1 = c.V1 - c.V0;
    mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
    c.V0 = mem.ReadU16(c.S0 + 130);
    c.V1 = mem.ReadU16(c.S0 + 6);
    mem.WriteU8(c.A1 + 12, (byte)(0));
    mem.WriteU8(c.A1 + 13, (byte)(c.A0));
    c.V0 = c.V0 >> 1;
    c.V1 = c.V1 - c.V0;
    mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
    c.V0 = mem.ReadU8(c.S0 + 128);
    mem.WriteU8(c.A1 + 24, (byte)(c.V0));
    c.V1 = mem.ReadU8(c.S0 + 130);
    c.V0 = 417;
    mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
    c.V0 = 509;
    mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
    c.V0 = 8;
    mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
    mem.WriteU8(c.A1 + 25, (byte)(c.V1));
    goto LabelB12;
LabelB11:
    mem.WriteU8(c.A1 + 7, (byte)(c.V0));
    c.V1 = mem.ReadU16(c.S0 + 128);
    c.V0 = mem.ReadU16(c.S0 + 2);
    c.V1 = c.V1 >> 1;
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 - 4;
    mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
    mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
    c.V1 = mem.ReadU16(c.S0 + 128);
    c.V0 = mem.ReadU16(c.S0 + 2);
    mem.WriteU8(c.A1 + 40, (byte)(0));
    mem.WriteU8(c.A1 + 28, (byte)(0));
    mem.WriteU8(c.A1 + 16, (byte)(0));
    mem.WriteU8(c.A1 + 4, (byte)(0));
    mem.WriteU8(c.A1 + 41, (byte)(0));
    mem.WriteU8(c.A1 + 29, (byte)(0));
    mem.WriteU8(c.A1 + 17, (byte)(0));
    mem.WriteU8(c.A1 + 5, (byte)(0));
    mem.WriteU8(c.A1 + 42, (byte)(0));
    mem.WriteU8(c.A1 + 30, (byte)(0));
    mem.WriteU8(c.A1 + 18, (byte)(0));
    mem.WriteU8(c.A1 + 6, (byte)(0));
    // Every other node gets four corner entries 12 bytes apart, whose x values extend 4 beyond
    // half the width on each side of the entity x.
    c.V1 = c.V1 >> 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 4;
    mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
    mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
    c.V0 = 1;
    // Node 1 sits 4 above the top edge and sets bytes +6, +18, +30 and +42 to 128. Each later node
    // sits 4 below the bottom edge and sets +5, +17, +29 and +41 instead.
    if (c.A2 != c.V0) goto LabelB13;
    c.V1 = mem.ReadU16(c.S0 + 130);
    c.V0 = mem.ReadU16(c.S0 + 6);
    mem.WriteU8(c.A1 + 42, (byte)(c.A0));
    mem.WriteU8(c.A1 + 30, (byte)(c.A0));
    mem.WriteU8(c.A1 + 18, (byte)(c.A0));
    mem.WriteU8(c.A1 + 6, (byte)(c.A0));
    c.V1 = c.V1 >> 1;
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 - 4;
    goto LabelB14;
LabelB13:
    c.V1 = mem.ReadU16(c.S0 + 130);
    c.V0 = mem.ReadU16(c.S0 + 6);
    mem.WriteU8(c.A1 + 41, (byte)(c.A0));
    mem.WriteU8(c.A1 + 29, (byte)(c.A0));
    mem.WriteU8(c.A1 + 17, (byte)(c.A0));
    mem.WriteU8(c.A1 + 5, (byte)(c.A0));
    c.V1 = c.V1 >> 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 4;
LabelB14:
    mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
    mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
    mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
    mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
    c.V0 = 508;
    mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
    c.V0 = 17;
    mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
LabelB12:
    c.A1 = mem.ReadU32(c.A1);
    if (c.A1 == 0) goto LabelC6;
    c.A2 = c.A2 + 1;
    goto LabelC9;
LabelC6:
    c.A2 = c.A2 + 1;
LabelC5:
    c.V0 = mem.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1;
    goto LabelB23;
LabelC2:
    c.V0 = mem.ReadU16(c.S0 + 128);
    c.V1 = mem.ReadU16(c.S0 + 130);
    c.V0 = c.V0 >> 1;
    { var e = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)e; c.HI = (uint)(e >> 32); }
    c.S2 = 2148007936;
    c.S2 = c.S2 - 4124;
    c.S1 = c.S2;
    c.A0 = mem.ReadU32(c.S0 + 124);
    c.A2 = 0;
    c.V0 = c.LO;
    // The clearing loop is skipped when that product is zero or negative. Each pass recomputes the
    // product from +128 and +130.
    if ((int)c.V0 > 0) goto LabelC8;
    mem.WriteU16(c.SP + 40, (ushort)(0));
    goto LabelB15;
LabelC8:
    mem.WriteU16(c.SP + 40, (ushort)(0));
LabelC12:
    Interrupts.Poll(c, m);
    mem.WriteU8(c.S1, (byte)(0));
    c.V0 = mem.ReadU16(c.S0 + 128);
    c.V1 = mem.ReadU16(c.S0 + 130);
    c.V0 = c.V0 >> 1;
    { var f = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)f; c.HI = (uint)(f >> 32); }
    c.A2 = c.A2 + 1;
    c.V0 = c.LO;
    c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
    if (c.V0 == 0) goto LabelC10;
    c.S1 = c.S1 + 1;
    goto LabelC12;
LabelC10:
    c.S1 = c.S1 + 1;
    c.S1 = c.S2;
LabelB15:
    c.S3 = 1;
LabelC13:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU8(c.A0);
    // A zero byte ends the stream and leads to LoadTPage. Byte 1 resets the column word at SP+40
    // and moves the write pointer to width*8 bytes into the buffer. Any other byte goes to
    // BO0_BlitChar, whose return value is the next stream position.
    if (c.V0 != 0) goto LabelB26;
    c.A1 = 0;
    goto LabelC11;
LabelB26:
    c.A1 = 0;
    if (c.V0 == c.S3) goto LabelB16;
    c.A1 = c.SP + 40;
    goto LabelB17;
LabelB16:
    c.A1 = c.SP + 40;
    c.V0 = mem.ReadU16(c.S0 + 128);
    c.A0 = c.A0 + 1;
    mem.WriteU16(c.SP + 40, (ushort)(0));
    c.V0 = c.V0 << 3;
    c.S1 = c.S2 + c.V0;
    goto LabelC13;
LabelB17:
    c.A3 = mem.ReadU16(c.S0 + 128);
    c.A2 = c.S1;
    c.A3 = c.A3 >> 1;
    c.RA = 2149331284;
    BO0_BlitChar(c, m);
    c.A0 = c.V0;
    goto LabelC13;
LabelC11:
    c.A0 = c.S2;
    c.V0 = 384;
    mem.WriteU32(c.SP + 16, c.V0);
    c.V0 = mem.ReadU16(c.S0 + 128);
    c.A2 = 0;
    mem.WriteU32(c.SP + 20, c.V0);
    c.V0 = mem.ReadU16(c.S0 + 130);
    c.A3 = 0;
    mem.WriteU32(c.SP + 24, c.V0);
    c.RA = 2149331332;
    SoTN_main.LoadTPage(c, m);
    goto LabelC7;
LabelC3:
    c.V0 = mem.ReadU16(c.S0 + 134);
    c.V1 = mem.ReadU32(c.S0 + 100);
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936;
    c.At = c.At + c.V0;
    // This walk starts at the node linked from the slot entry, so the node laid out first in state
    // 1 is not changed here.
    c.A1 = mem.ReadU32(c.At + 28652);
    if (c.A1 != 0) goto LabelB27;
    c.A2 = 0;
    goto LabelC14;
LabelB27:
    c.A2 = 0;
LabelB18:
    Interrupts.Poll(c, m);
    if (c.A2 != 0) goto LabelB19;
    c.V0 = mem.ReadU16(c.S0 + 130);
    c.V1 = mem.ReadU16(c.S0 + 134);
    // The offset is (height+8)*counter/8, rounded toward zero. With height 32 it is 5 on the first
    // call and reaches 40 on the eighth.
    c.V0 = c.V0 + 8;
    { var g = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)g; c.HI = (uint)(g >> 32); }
    c.V0 = c.LO;
    if ((int)c.V0 >= 0) goto LabelB20;
    c.V0 = c.V0 + 7;
LabelB20:
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V1 = mem.ReadU16(c.A1 + 10);
    c.A0 = mem.ReadU8(c.A1 + 18);
    c.V1 = c.V1 + c.V0;
    // The first walked node moves its lower corners to its top plus the offset and lowers bytes +6
    // and +18 by 16. Later nodes move their upper corners to their bottom minus the offset and
    // lower bytes +29 and +41 by 16.
    c.A0 = c.A0 - 16;
    mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
    mem.WriteU16(c.A1 + 34, (ushort)(c.V1));
    mem.WriteU8(c.A1 + 18, (byte)(c.A0));
    mem.WriteU8(c.A1 + 6, (byte)(c.A0));
    goto LabelB21;
LabelB19:
    c.V0 = mem.ReadU16(c.S0 + 130);
    c.V1 = mem.ReadU16(c.S0 + 134);
    c.V0 = c.V0 + 8;
    { var h = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)h; c.HI = (uint)(h >> 32); }
    c.V0 = c.LO;
    if ((int)c.V0 >= 0) goto LabelB22;
    c.V0 = c.V0 + 7;
LabelB22:
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V1 = mem.ReadU16(c.A1 + 34);
    c.A0 = mem.ReadU8(c.A1 + 41);
    c.V1 = c.V1 - c.V0;
    c.A0 = c.A0 - 16;
    mem.WriteU16(c.A1 + 22, (ushort)(c.V1));
    mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
    mem.WriteU8(c.A1 + 41, (byte)(c.A0));
    mem.WriteU8(c.A1 + 29, (byte)(c.A0));
LabelB21:
    c.A1 = mem.ReadU32(c.A1);
    if (c.A1 == 0) goto LabelC15;
    c.A2 = c.A2 + 1;
    goto LabelB18;
LabelC15:
    c.A2 = c.A2 + 1;
LabelC14:
    c.V1 = mem.ReadU16(c.S0 + 134);
    c.V0 = 8;
    // After the eighth call, the counter at +134 is cleared and the state advances to 4.
    if (c.V1 != c.V0) goto LabelB9;
LabelC7:
    c.V0 = mem.ReadU16(c.S0 + 44);
    mem.WriteU16(c.S0 + 134, (ushort)(0));
    c.V0 = c.V0 + 1;
LabelB23:
    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
    goto LabelB9;
LabelC16:
    c.V1 = mem.ReadU32(c.S0 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936;
    c.At = c.At + c.V0;
    // Offset 28702 is 28652 + 50, so this clears the u16 at +50 of the slot entry on every call.
    mem.WriteU16(c.At + 28702, (ushort)(0));
    c.V0 = mem.ReadU16(c.S0 + 134);
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
    c.V1 = mem.ReadU16(c.S0 + 134);
    c.V0 = mem.ReadU16(c.S0 + 48);
    // The entity is destroyed once the counter exceeds +48; with the default of 96, that happens
    // on the 97th call in state 4.
    c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
    if (c.V0 == 0) goto LabelB9;
    c.A0 = c.S0;
    c.RA = 2149331688;
    DestroyEntity_bo0(c, m);
LabelB9:
    c.RA = mem.ReadU32(c.SP + 72);
    c.S3 = mem.ReadU32(c.SP + 68);
    c.S2 = mem.ReadU32(c.SP + 64);
    c.S1 = mem.ReadU32(c.SP + 60);
    c.S0 = mem.ReadU32(c.SP + 56);
    c.SP = c.SP + 80;
    }
}
