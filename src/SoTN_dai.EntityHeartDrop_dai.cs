/*
 * Per-frame entity routines that work on emulated CPU registers (CpuContext) and emulated memory
 * (PSMemory). Each working routine takes its pointer in A0, lowers SP to build a frame, saves RA
 * and the S registers it uses, and restores them on its normal exit path. The entity routines
 * branch on a step halfword at entity+44 and advance it from call to call, so their progress is
 * kept in entity memory rather than in locals. Other routines are reached through Dispatcher.Call
 * with RA loaded first, or through direct calls. Three places dispatch the entity to the same
 * fixed target, 2149356448, when their exit condition is met.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_dai {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityHeartDrop_dai(CpuContext c, IMemory m) {
	var ps = (PSMemory)m;
    // Reserves a 24-byte frame and saves only RA, at SP+16. RA is reloaded at LAB_800c1c9c, which
    // every exit path reaches.
    c.SP -= 24;
    // A2 holds the entity pointer for the whole method because A0 is reused as a scratch index.
    c.A2 = c.A0;
    ps.WriteU32((c.SP + 16), c.RA);
    // The step halfword at +44 picks the path. Zero runs the first-time setup below. Steps 1–4 may
    // set the entity's bit in the bitmap. Step 5 and above go straight to the handler at +184. In
    // every nonzero case V0 becomes 1 when the step is below 5.
    c.V0 = ps.ReadU16((c.A2 + 44));
    if (c.V0 != 0)
    {
        c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
        // Setup takes the +48 parameter plus 152 as a bit index and saves it at +180. Its bitmap
        // byte is at (2147745792 + index>>3) − 16660 and its bit is index & 7. Example: parameter
        // 10 gives index 162, which is byte 20, bit 2.
        c.V0 = ps.ReadU16((c.A2 + 48));
        c.A0 = c.V0 + 152;
        c.V0 = c.A0;
        ps.WriteU16((c.A2 + 180), (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = c.V0 >> 3;
        c.At = 2147745792;
        c.At += (uint)((int)c.V0);
        c.V0 = ps.ReadU8((c.At - 16660));
        c.V1 = c.A0 & 7;
        c.V0 = (uint)((int)c.V0 >> (int)((int)c.V1 & 31));
        c.V0 = c.V0 & 1;
        // If the bit is already set, the entity is sent to the fixed target 2149356448 and the
        // +184 handler call is skipped for this frame.
        if (c.V0== 0)
        {
            c.A0 = c.A0 - 152;
        }
        else
        {
            c.A0 = c.A0 - 152;
            c.A0 = c.A2;
                c.RA = 2149370780;
                Dispatcher.Call(c, m, 2149356448);
                goto LAB_800c1c9c;
        }
        // The parameter (the index minus 152) selects a halfword from a table at 2149056512 +
        // 3776, two bytes per entry.
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At += (uint)((int)c.V0);
        c.A0 = ps.ReadU16((c.At + 3776));
        // Entries below 128 store one handler address at +184. Entries of 128 or more store
        // another and have 128 removed. The remainder plus 0x8000 replaces +48, so an entry of 130
        // leaves 0x8002.
        c.V0 = (uint)((c.A0 < 128) ? 1 : 0);
        if (c.V0== 0)
        {
            c.V0 = 2149384192;
            c.V0 = c.V0 - 18476;
            ps.WriteU32((c.A2 + 184), c.V0);
            c.A0 = c.A0 - 0x80;
        }
        else
        {
            c.V0 = 2149384192;
            c.V0 = c.V0 - 21056;
            ps.WriteU32((c.A2 + 184), c.V0);
        }
        c.V0 = 0x8000;
        c.V0 = (uint)c.A0 + (uint)c.V0;
        ps.WriteU16((c.A2 + 48), (ushort)(c.V0 & 0xFFFF));
        goto LAB_800c1ba0;
    }
    // Steps 1–4 reload the saved bit index here; V0 still holds the step < 5 flag.
    c.A0 = ps.ReadU16((c.A2 + 180));
    if (c.V0== 0)
        goto LAB_800c1ba0;
    // A nonzero byte at +72 ORs the entity's bit into the bitmap and sets the step to 5. Later
    // calls then skip this block while the step stays at 5 or above.
    c.V0 = ps.ReadU8((c.A2 + 72));
    if (c.V0== 0)
    {
        c.A1 = c.A0 >> 3;
        goto LAB_800c1ba0;
    }
    c.A1 = c.A0 >> 3;
    c.A0 = c.A0 & 7;
    c.V0 = 1;
    c.At = 2147745792;
    c.At += (uint)((int)c.A1);
    c.V1 = ps.ReadU8((c.At - 16660));
    c.V0 = (uint)((int)c.V0 << (int)((int)c.A0 & 31));
    c.V1 = c.V1 | c.V0;
    c.V0 = 5;
    c.At = 2147745792;
    c.At += (uint)((int)c.A1);
    ps.WriteU8((c.At - 16660), (byte)(c.V1 & 0xFF));
    ps.WriteU16((c.A2 + 44), (ushort)(c.V0 & 0xFFFF));
    // Every path except the already-set-bit case ends here, calling the handler address stored at
    // +184 with the entity in A0.
    LAB_800c1ba0:
    c.V0 = ps.ReadU32((c.A2 + 184));
    c.A0 = c.A2;
        c.RA = 2149370964;
        Dispatcher.Call(c, m, c.V0);
    LAB_800c1c9c:
    c.RA = ps.ReadU32((c.SP + 16));
    c.SP = c.SP + 24;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityMessageBox_dai(CpuContext c, IMemory m) {
    // Either pre-hook can veto the call by returning false, which skips EntityMessageBox_dai_Impl.
    // The script hook runs first, so a veto there also keeps the text patch hook from running.
    if (!PreHook.Run(Translation.ScriptFunctions_dai.EntityMessageBox_dai, c, m)) {
        return;
    }
    if (!PreHook.Run(Translation.TextPatches.MessageBox, c, m)) {
        return;
    }
    EntityMessageBox_dai_Impl(c, m);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityMessageBox_dai_Impl(CpuContext c, IMemory m) {
	var ps = (PSMemory)m;
    // Builds an 80-byte frame and saves S0–S3 and RA at SP+56..72. SP+16..40 hold call arguments,
    // a four-halfword block and the text column counter.
    c.SP = c.SP - 80;
    ps.WriteU32((c.SP + 56), c.S0);
    c.S0 = c.A0;
    ps.WriteU32((c.SP + 72), c.RA);
    ps.WriteU32((c.SP + 68), c.S3);
    ps.WriteU32((c.SP + 64), c.S2);
    ps.WriteU32((c.SP + 60), c.S1);
    // The step at +44 indexes a five-entry word table at 2149318656 + 184, and steps 5 and up do
    // nothing. Each known entry jumps to its label below. Any other entry is passed to
    // Dispatcher.Call and the method returns at once.
    c.V1 = ps.ReadU16((c.S0 + 44));
    c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
    if (c.V0== 0)
    {
        c.V0 = c.V1 << 2;
        goto LAB_800c31ec;
    }
    c.V0 = c.V1 << 2;
    c.At = 2149318656;
    c.At += (uint)((int)c.V0);
    c.V0 = ps.ReadU32((c.At + 184));
    switch (c.V0) {
        case 2149371052: goto LAB_800c2d0c;
        case 2149371280: goto LAB_800c2de0;
        case 2149371756: goto LAB_800c311c;
        case 2149371972: goto LAB_800c31e0;
        case 2149372232: goto LAB_801cd148;
        default: goto skip_0;
    }
    skip_0:;
    Dispatcher.Call(c, m, c.V0);
    return;
    LAB_800c2d0c:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2372;
    c.RA = 2149371068;
        InitializeEntity_dai(c, m);
    c.V1 = 65536;
    c.V0 = ps.ReadU32((c.S0 + 52));
    c.A0 = ps.ReadU16((c.S0 + 48));
    c.V0 = c.V0 | c.V1;
    c.V1 = 134217728;
    c.V0 = c.V0 ^ c.V1;
    if (c.A0 == 0) {
        ps.WriteU32((c.S0 + 52), c.V0);
        c.V0 = 96;
        ps.WriteU16((c.S0 + 48), (ushort)(c.V0 & 0xFFFF));
    } else {
        ps.WriteU32((c.S0 + 52), c.V0);
    }
    // Calls the routine whose address is stored at 2147745792 − 14408, with A0 = 4 and A1 = 3. Its
    // low 16 bits, sign-extended, become a slot index. A result of −1 resets the step to 0, so
    // setup is retried on the next call.
    c.A0 = 4;
    c.V0 = 2147745792;
    c.V0 = ps.ReadU32((c.V0 - 14408));
    c.A1 = 3;
    c.RA = 2149371132;
        Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xffffffff;
    if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
        ps.WriteU16((c.S0 + 44), (ushort)(0 & 0xFFFF));
        goto LAB_800c31ec;
    }
    // The shifts and adds compute index * 52: x*2 + x = 3x, shifted left twice gives 12x, plus x
    // gives 13x, shifted left twice gives 52x. Slots are therefore 52 bytes apart from 2148007936
    // + 28652; index 2 gives offset 104.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A1 = c.V0 + c.V1;
    c.V0 = ps.ReadU32((c.S0 + 52));
    c.V1 = 8388608;
    // The slot index is kept at +100 for the later steps, and bit 23 is set in the flags.
    ps.WriteU32((c.S0 + 100), c.A0);
    c.V0 = c.V0 | c.V1;
    if (c.A1 == 0) {
        ps.WriteU32((c.S0 + 52), c.V0);
    } else {
        ps.WriteU32((c.S0 + 52), c.V0);
        c.V0 = 8;
        // Walks the chain from the slot address through the link word at +0 of each node, writing
        // 8 to each node's halfword +50 until a zero link ends it.
        do {
            Interrupts.Poll(c, m);
            ps.WriteU16((c.A1 + 50), (ushort)(c.V0 & 0xFFFF));
            c.A1 = ps.ReadU32((c.A1 + 0));
        } while (c.A1 != 0);
    }
    // The text at +124 starts with two header bytes, stored as halfwords at +128 and +130, and the
    // pointer moves past them. Later steps use these two values as the buffer width and height.
    c.A0 = ps.ReadU32((c.S0 + 124));
    c.V0 = ps.ReadU8((c.A0 + 0));
    ps.WriteU16((c.S0 + 128), (ushort)(c.V0 & 0xFFFF));
    c.V0 = ps.ReadU32((c.S0 + 124));
    c.V1 = ps.ReadU8((c.A0 + 1));
    c.V0 = c.V0 + 2;
    ps.WriteU32((c.S0 + 124), c.V0);
    ps.WriteU16((c.S0 + 130), (ushort)(c.V1 & 0xFFFF));
    goto LAB_800c31ec;
    LAB_800c2de0:
    c.A0 = c.SP + 32;
    c.A1 = 0;
    c.A2 = 0;
    c.V0 = 0x180;
    ps.WriteU16((c.SP + 34), (ushort)(c.V0 & 0xFFFF));
    c.V0 = 0x40;
    ps.WriteU16((c.SP + 32), (ushort)(0 & 0xFFFF));
    ps.WriteU16((c.SP + 36), (ushort)(c.V0 & 0xFFFF));
    c.V0 = ps.ReadU16((c.S0 + 130));
    c.A3 = 0;
    ps.WriteU16((c.SP + 38), (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149371328;
        SoTN_main.ClearImage(c, m);
    c.V1 = ps.ReadU32((c.S0 + 100));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A1 = c.V0 + c.V1;
    if (c.A1 == 0) {
        c.A2 = 0;
        goto LAB_800c302c;
    }
    c.A2 = 0;
    c.A0 = 128;
    LAB_800c2fb4:
    Interrupts.Poll(c, m);
    // Node 0 (A2 = 0) is placed at x = +2 − width/2 and y = +6 − height/2, and gets the width and
    // height bytes at +24/+25. For example, x 128 with width 64 gives 96.
    if (c.A2 == 0) {
        c.V0 = 3;
        c.V0 = 6;
        ps.WriteU8((c.A1 + 7), (byte)(c.V0 & 0xFF));
        c.V0 = 0x10;
        ps.WriteU16((c.A1 + 26), (ushort)(c.V0 & 0xFFFF));
        c.V0 = ps.ReadU16((c.S0 + 128));
        c.V1 = ps.ReadU16((c.S0 + 2));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        ps.WriteU16((c.A1 + 8), (ushort)(c.V1 & 0xFFFF));
        c.V0 = ps.ReadU16((c.S0 + 130));
        c.V1 = ps.ReadU16((c.S0 + 6));
        ps.WriteU8((c.A1 + 12), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 13), (byte)(c.A0 & 0xFF));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        ps.WriteU16((c.A1 + 10), (ushort)(c.V1 & 0xFFFF));
        c.V0 = ps.ReadU8((c.S0 + 128));
        ps.WriteU8((c.A1 + 24), (byte)(c.V0 & 0xFF));
        c.V1 = ps.ReadU8((c.S0 + 130));
        c.V0 = 0x1A1;
        ps.WriteU16((c.A1 + 14), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x1FD;
        ps.WriteU16((c.A1 + 38), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 8;
        ps.WriteU16((c.A1 + 50), (ushort)(c.V0 & 0xFFFF));
        ps.WriteU8((c.A1 + 25), (byte)(c.V1 & 0xFF));
    } else {
        // Every other node gets its left x at +8/+32 and its right x at +20/+44, each 4 beyond
        // that side of the box. All four of its y fields lie 4 above the top for node 1, and 4
        // below the bottom for node 2 onward. The bytes set to 128 differ between those two cases.
        ps.WriteU8((c.A1 + 7), (byte)(3 & 0xFF));
        c.V1 = ps.ReadU16((c.S0 + 128));
        c.V0 = ps.ReadU16((c.S0 + 2));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        ps.WriteU16((c.A1 + 32), (ushort)(c.V0 & 0xFFFF));
        ps.WriteU16((c.A1 + 8), (ushort)(c.V0 & 0xFFFF));
        c.V1 = ps.ReadU16((c.S0 + 128));
        c.V0 = ps.ReadU16((c.S0 + 2));
        ps.WriteU8((c.A1 + 40), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 28), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 16), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 4), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 41), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 29), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 17), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 5), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 42), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 30), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 18), (byte)(0 & 0xFF));
        ps.WriteU8((c.A1 + 6), (byte)(0 & 0xFF));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
        ps.WriteU16((c.A1 + 44), (ushort)(c.V0 & 0xFFFF));
        ps.WriteU16((c.A1 + 20), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 1;
        if (c.A2 == c.V0) {
            c.V1 = ps.ReadU16((c.S0 + 130));
            c.V0 = ps.ReadU16((c.S0 + 6));
            ps.WriteU8((c.A1 + 42), (byte)(c.A0 & 0xFF));
            ps.WriteU8((c.A1 + 30), (byte)(c.A0 & 0xFF));
            ps.WriteU8((c.A1 + 18), (byte)(c.A0 & 0xFF));
            ps.WriteU8((c.A1 + 6), (byte)(c.A0 & 0xFF));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
        } else {
            c.V1 = ps.ReadU16((c.S0 + 130));
            c.V0 = ps.ReadU16((c.S0 + 6));
            ps.WriteU8((c.A1 + 41), (byte)(c.A0 & 0xFF));
            ps.WriteU8((c.A1 + 29), (byte)(c.A0 & 0xFF));
            ps.WriteU8((c.A1 + 17), (byte)(c.A0 & 0xFF));
            ps.WriteU8((c.A1 + 5), (byte)(c.A0 & 0xFF));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
        }
        ps.WriteU16((c.A1 + 46), (ushort)(c.V0 & 0xFFFF));
        ps.WriteU16((c.A1 + 34), (ushort)(c.V0 & 0xFFFF));
        ps.WriteU16((c.A1 + 22), (ushort)(c.V0 & 0xFFFF));
        ps.WriteU16((c.A1 + 10), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x1FC;
        ps.WriteU16((c.A1 + 38), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 17;
        ps.WriteU16((c.A1 + 50), (ushort)(c.V0 & 0xFFFF));
    }
    // A2 counts nodes, which is what gives the first three their different layouts. The step
    // advances once the chain ends.
    c.A1 = ps.ReadU32((c.A1 + 0));
    if (c.A1 == 0)
    {
        c.A2 = c.A2 + 1;
        goto LAB_800c302c;
    }
    c.A2 = c.A2 + 1;
    goto LAB_800c2fb4;
    LAB_800c302c:
    c.V0 = ps.ReadU16((c.S0 + 44));
    c.V0 = c.V0 + 1;
    LAB_800c3098:
    ps.WriteU16((c.S0 + 44), (ushort)(c.V0 & 0xFFFF));
    goto LAB_800c31ec;
    LAB_800c311c:
    c.V0 = ps.ReadU16((c.S0 + 128));
    c.V1 = ps.ReadU16((c.S0 + 130));
    c.V0 = c.V0 >> 1;
    var _muldiv_result_n = (long)((int)c.V0) * (long)((int)c.V1);
    c.LO = (uint)_muldiv_result_n;
    c.HI = (uint)(_muldiv_result_n >> 32);
    c.S2 = 2148007936;
    c.S2 = c.S2 - 4124;
    c.S1 = c.S2;
    c.A0 = ps.ReadU32((c.S0 + 124));
    c.A2 = 0;
    c.V0 = c.LO;
    if ((int)c.V0 <= 0) {
        ps.WriteU16((c.SP + 40), (ushort)(0 & 0xFFFF));
    } else {
        ps.WriteU16((c.SP + 40), (ushort)(0 & 0xFFFF));
        LAB_800c31b4:
        Interrupts.Poll(c, m);
        ps.WriteU8((c.S1 + 0), (byte)(0 & 0xFF));
        c.V0 = ps.ReadU16((c.S0 + 128));
        c.V1 = ps.ReadU16((c.S0 + 130));
        c.V0 = c.V0 >> 1;
        var _muldiv_result_loop = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)_muldiv_result_loop;
        c.HI = (uint)(_muldiv_result_loop >> 32);
        c.A2 = c.A2 + 1;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = c.S1 + 1;
            goto LAB_800c31b4;
        }
        c.S1 = c.S1 + 1;
        c.S1 = c.S2;
    }
    // Text rendering: byte 0 ends the text. Byte 1 resets the column at SP+40 to 0 and sets the
    // row pointer to buffer + width * 8. Any other byte goes to BlitChar_dai along with the column
    // counter, the row pointer and width >> 1. Its V0 result becomes the next text pointer.
    c.S3 = 1;
    LAB_800c324c:
    Interrupts.Poll(c, m);
    c.V0 = ps.ReadU8((c.A0 + 0));
    if (c.V0 == 0) {
        c.A1 = 0;
    } else {
        c.A1 = 0;
        if (c.V0 != c.S3) {
            c.A1 = c.SP + 40;
        } else {
            c.A1 = c.SP + 40;
            c.V0 = ps.ReadU16((c.S0 + 128));
            c.A0 = c.A0 + 1;
            ps.WriteU16((c.SP + 40), (ushort)(0 & 0xFFFF));
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            goto LAB_800c324c;
        }
        c.A3 = ps.ReadU16((c.S0 + 128));
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
                c.RA = 2149371916;
                BlitChar_dai(c, m);
        c.A0 = c.V0;
        goto LAB_800c324c;
    }
    // Uploads the buffer through LoadTPage with A1 = 0 (left over from the terminator), A2 = A3 =
    // 0, and stack arguments 0x180, width and height. The step then advances.
    c.A0 = c.S2;
    c.V0 = 0x180;
    ps.WriteU32((c.SP + 16), c.V0);
    c.V0 = ps.ReadU16((c.S0 + 128));
    c.A2 = 0;
    ps.WriteU32((c.SP + 20), c.V0);
    c.V0 = ps.ReadU16((c.S0 + 130));
    c.A3 = 0;
    ps.WriteU32((c.SP + 24), c.V0);
        c.RA = 2149371964;
        SoTN_main.LoadTPage(c, m);
    goto LAB_800c31c4;
    LAB_800c31e0:
    c.V0 = ps.ReadU16((c.S0 + 134));
    c.V1 = ps.ReadU32((c.S0 + 100));
    c.V0 = c.V0 + 1;
    ps.WriteU16((c.S0 + 134), (ushort)(c.V0 & 0xFFFF));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936;
    c.At += (uint)((int)c.V0);
    c.A1 = ps.ReadU32((c.At + 28652));
    if (c.A1 == 0) {
        c.A2 = 0;
        goto LAB_800c3394;
    }
    c.A2 = 0;
    LAB_800c38b0:
    Interrupts.Poll(c, m);
    // The offset is ((height + 8) * counter) / 8, rounded toward zero by adding 7 before the shift
    // when the product is negative; height 32 at counter 3 gives 15. Node 0 sets its y at +34/+46
    // to its +10 y plus the offset and lowers bytes +6/+18 by 16. Other nodes set +10/+22 to their
    // +34 y minus the offset and lower bytes +29/+41 by 16.
    if (c.A2 == 0) {
        c.V0 = ps.ReadU16((c.S0 + 130));
        c.V1 = ps.ReadU16((c.S0 + 134));
        c.V0 = c.V0 + 8;
        var _muldiv_result_up = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)_muldiv_result_up;
        c.HI = (uint)(_muldiv_result_up >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = ps.ReadU16((c.A1 + 10));
        c.A0 = ps.ReadU8((c.A1 + 18));
        c.V1 = c.V1 + c.V0;
        c.A0 -= 16;
        ps.WriteU16((c.A1 + 46), (ushort)(c.V1 & 0xFFFF));
        ps.WriteU16((c.A1 + 34), (ushort)(c.V1 & 0xFFFF));
        ps.WriteU8((c.A1 + 18), (byte)(c.A0 & 0xFF));
        ps.WriteU8((c.A1 + 6), (byte)(c.A0 & 0xFF));
    } else {
        c.V0 = ps.ReadU16((c.S0 + 130));
        c.V1 = ps.ReadU16((c.S0 + 134));
        c.V0 = c.V0 + 8;
        var _muldiv_result_down = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)_muldiv_result_down;
        c.HI = (uint)(_muldiv_result_down >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = ps.ReadU16((c.A1 + 34));
        c.A0 = ps.ReadU8((c.A1 + 41));
        c.V1 = c.V1 - c.V0;
        c.A0 -= 16;
        ps.WriteU16((c.A1 + 22), (ushort)(c.V1 & 0xFFFF));
        ps.WriteU16((c.A1 + 10), (ushort)(c.V1 & 0xFFFF));
        ps.WriteU8((c.A1 + 41), (byte)(c.A0 & 0xFF));
        ps.WriteU8((c.A1 + 29), (byte)(c.A0 & 0xFF));
    }
    c.A1 = ps.ReadU32((c.A1 + 0));
    if (c.A1 == 0)
    {
        c.A2 = c.A2 + 1;
        goto LAB_800c3394;
    }
    c.A2 = c.A2 + 1;
    goto LAB_800c38b0;
    LAB_800c3394:
    c.V1 = ps.ReadU16((c.S0 + 134));
    c.V0 = 8;
    if (c.V1 != c.V0)
    {
        goto LAB_800c31ec;
    }
    LAB_800c31c4:
    c.V0 = ps.ReadU16((c.S0 + 44));
    ps.WriteU16((c.S0 + 134), (ushort)(0 & 0xFFFF));
    c.V0 = c.V0 + 1;
    goto LAB_800c3098;
    LAB_801cd148:
    c.V1 = ps.ReadU32((c.S0 + 100));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936;
    c.At += (uint)((int)c.V0);
    ps.WriteU16((c.At + 28702), (ushort)(0 & 0xFFFF));
    c.V0 = ps.ReadU16((c.S0 + 134));
    c.V0 = c.V0 + 1;
    ps.WriteU16((c.S0 + 134), (ushort)(c.V0 & 0xFFFF));
    c.V1 = ps.ReadU16((c.S0 + 134));
    c.V0 = ps.ReadU16((c.S0 + 48));
    c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
    if (c.V0 != 0)
    {
        c.A0 = c.S0;
                c.RA = 2149372320;
                Dispatcher.Call(c, m, 2149356448);
    }
    LAB_800c31ec:
    c.RA = ps.ReadU32((c.SP + 72));
    c.S3 = ps.ReadU32((c.SP + 68));
    c.S2 = ps.ReadU32((c.SP + 64));
    c.S1 = ps.ReadU32((c.SP + 60));
    c.S0 = ps.ReadU32((c.SP + 56));
    c.SP = c.SP + 80;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CheckColliderOffsets_dai(CpuContext c, IMemory m) {
	var ps = (PSMemory)m;
    // Walks a list of halfword (x, y) offset pairs at A0, ending at a halfword of exactly 0x00FF.
    // A value of 0xFFFF does not end it, because it is sign-extended before the compare. V0
    // returns the low 8 bits of a mask that has one bit per pair, with the first pair in the
    // highest bit.
    c.SP = c.SP - 88;
    ps.WriteU32((c.SP + 72), c.S0);
    c.S0 = c.A0;
    ps.WriteU32((c.SP + 76), c.S1);
    c.S1 = 0;
    ps.WriteU32((c.SP + 80), c.S2);
    // The low byte of A1 sets the x direction: nonzero adds each x offset to the base, zero
    // subtracts it.
    c.S2 = c.A1;
    c.V0 = 0xff;
    ps.WriteU32((c.SP + 84), c.RA);
        // Entry goes straight to the terminator check, so an empty list returns 0 without making
        // any call.
        goto XASM_L0;
LAB_800c3418:
    Interrupts.Poll(c, m);
    if (c.V0 == 0) {
        // S1 shifts left before each pair is tested, moving earlier results to higher bits; three
        // pairs giving 1, 0, 1 return 5. Only the last 8 pairs survive the final & 0xff.
        c.S1 = c.S1 << 1;
    } else {
        c.S1 = c.S1 << 1;
        c.V0 = 2147942400;
        c.V0 = ps.ReadU32((c.V0 - 15432));
        c.V0 = ps.ReadU16((c.V0 + 2));
        c.S0 = c.S0 + 2;
        c.V0 = c.V0 + c.A0;
        goto LAB_800c3484;
    }
    // The base coordinates are halfwords +2 and +6 of the structure whose pointer is at 2147942400
    // − 15432. That pointer is reread for each use.
    c.V0 = 2147942400;
    c.V0 = ps.ReadU32((c.V0 - 15432));
    c.V1 = ps.ReadU16((c.S0 + 0));
    c.V0 = ps.ReadU16((c.V0 + 2));
    c.S0 = c.S0 + 2;
    c.V0 = c.V0 - c.V1;
LAB_800c3484:
    c.A0 = c.V0;
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.V0 = 2147942400;
    c.V0 = ps.ReadU32((c.V0 - 15432));
    c.A2 = c.SP + 16;
    c.A1 = ps.ReadU16((c.V0 + 6));
    c.V0 = ps.ReadU16((c.S0 + 0));
    c.A3 = 0;
    c.A1 = c.A1 + c.V0;
    c.A1 = c.A1 << 16;
    c.V0 = 2147745792;
    // Calls the routine whose address is at 2147745792 − 14404 with x, y, a result buffer at SP+16
    // and A3 = 0. Bit 0 of the first result word sets this pair's bit.
    c.V0 = ps.ReadU32((c.V0 - 14404));
    c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149372516;
            Dispatcher.Call(c, m, c.V0);
    c.V0 = ps.ReadU32((c.SP + 16));
    c.V0 = c.V0 & 1;
    if (c.V0 == 0) {
        c.S0 = c.S0 + 2;
    } else {
        c.S0 = c.S0 + 2;
        c.S1 = c.S1 | 1;
    }
    c.V0 = 0xff;
XASM_L0:
    c.V1 = (uint)(short)ps.ReadU16((c.S0 + 0));
    c.A0 = ps.ReadU16((c.S0 + 0));
    if (c.V1 != c.V0) {
        c.V0 = c.S2 & 0xff;
        goto LAB_800c3418;
    }
    c.V0 = c.S2 & 0xff;
    c.V0 = c.S1 & 0xff;
    c.RA = ps.ReadU32((c.SP + 84));
    c.S2 = ps.ReadU32((c.SP + 80));
    c.S1 = ps.ReadU32((c.SP + 76));
    c.S0 = ps.ReadU32((c.SP + 72));
    c.SP = c.SP + 88;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityUnkId13_dai(CpuContext c, IMemory m) {
	var ps = (PSMemory)m;
    c.SP = c.SP - 32;
    ps.WriteU32((c.SP + 16), c.S0);
    c.S0 = c.A0;
    ps.WriteU32((c.SP + 24), c.RA);
    ps.WriteU32((c.SP + 20), c.S1);
    // Step 0 initializes the entity and then also runs the step-1 body in the same call. Step 1
    // runs only that body, and any other step returns without doing anything.
    c.V1 = ps.ReadU16((c.S0 + 44));
    if (c.V1 == 0)
    {
        c.V0 = 1;
    }
    else
    {
        c.V0 = 1;
        if (c.V1 != c.V0)
            goto LAB_800c39b4;
        goto LAB_800c3940;
    }
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2420;
    c.RA = 2149372660;
        InitializeEntity_dai(c, m);
    // Halfword +38 of the object pointed to by +128 is saved at +140, so later calls can detect
    // when it changes.
    c.V0 = ps.ReadU32((c.S0 + 128));
    c.V0 = ps.ReadU16((c.V0 + 38));
    ps.WriteU16((c.S0 + 140), (ushort)(c.V0 & 0xFFFF));
LAB_800c3940:
    c.V0 = ps.ReadU8((c.S0 + 124));
    c.V1 = (c.V0 + 1) & 0xFF;
    c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
    if (c.V0 != 0)
    {
        ps.WriteU8((c.S0 + 124), (byte)(c.V1 & 0xFF));
    }
    else
    {
        ps.WriteU8((c.S0 + 124), (byte)(c.V1 & 0xFF));
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149372720;
            // AllocEntity_dai is called with A0 = 2148007936 − 10152 and A1 = A0 + 6016. A zero
            // result skips the child setup, but the counter is still reset.
            AllocEntity_dai(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 2;
            goto LAB_800c3978;
        }
        c.A0 = 2;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 2149372744;
            // The child is created from this entity with 2 in A0. It then gets 2 at +38, a fixed
            // handler address at +40 and a copy of this entity's +48.
            CreateEntityFromEntity_dai(c, m);
        c.V0 = 2;
        ps.WriteU16((c.S1 + 38), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149384192;
        c.V0 = c.V0 - 18892;
        ps.WriteU32((c.S1 + 40), c.V0);
        c.V0 = ps.ReadU16((c.S0 + 48));
        ps.WriteU16((c.S1 + 48), (ushort)(c.V0 & 0xFFFF));
LAB_800c3978:
        ps.WriteU8((c.S0 + 124), (byte)(0 & 0xFF));
    }
    // Each step-0/1 call copies the +2/+6 halfwords of the +128 object onto this entity. If that
    // object's +38 no longer matches the value saved at +140, this entity is dispatched to
    // 2149356448.
    c.V0 = ps.ReadU32((c.S0 + 128));
    c.V1 = ps.ReadU32((c.S0 + 128));
    c.V0 = ps.ReadU16((c.V0 + 2));
    ps.WriteU16((c.S0 + 2), (ushort)(c.V0 & 0xFFFF));
    c.V0 = ps.ReadU16((c.V1 + 6));
    c.V1 = ps.ReadU32((c.S0 + 128));
    ps.WriteU16((c.S0 + 6), (ushort)(c.V0 & 0xFFFF));
    c.V1 = ps.ReadU16((c.V1 + 38));
    c.V0 = ps.ReadU16((c.S0 + 140));
    if (c.V1 != c.V0)
    {
        c.A0 = c.S0;
                c.RA = 2149372840;
                Dispatcher.Call(c, m, 2149356448);
    }
LAB_800c39b4:
    c.RA = ps.ReadU32((c.SP + 24));
    c.S1 = ps.ReadU32((c.SP + 20));
    c.S0 = ps.ReadU32((c.SP + 16));
    c.SP = c.SP + 32;
}
}
}
