/*
 * Repositions the object at A0 from two global halfwords, offsetting them differently depending on
 * its halfword at +48, then runs one state step. The step is chosen by the halfword at +44,
 * through a table of code addresses in memory. Most states advance on their own: they call
 * RBO6_AnimateEntity and, when it returns zero, change a sub-step at +46, shared globals or the
 * object's fields. Every handled path ends in a shared tail that may clear +86 and +60, then
 * restores S0, RA and SP.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using RecompiledDispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
public static partial class SoTN_rbo6 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019EADC(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 28314u);
    // A 24-byte stack frame holds the caller's S0 and RA, which are restored at the end. S0 then
    // keeps the object pointer from A0, and every offset below is relative to it.
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 20u, c.RA);
    c.V1 = a.ReadU16(c.S0 + 48u);
    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 28318u);
    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
    // With the +48 halfword zero, X gets 52 subtracted and Y gets 16 added; otherwise X gets 59
    // and Y gets 24. For example, a global X of 100 becomes 48 or 159.
    if (c.V1 == 0u) {
        c.V0 = a.ReadU16(c.S0 + 2u);
        c.V1 = a.ReadU16(c.S0 + 6u);
        c.V0 -= 52u;
        c.V1 += 16u;
        goto L0;
    }
    c.V0 = a.ReadU16(c.S0 + 2u);
    c.V1 = a.ReadU16(c.S0 + 6u);
    c.V0 = c.V0 + 59u;
    c.V1 = c.V1 + 24u;
L0:
    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
    a.WriteU16(c.S0 + 6u, (ushort)c.V1);
    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1764u);
    c.V1 = 2149056512u;
    c.V1 = a.ReadU16(c.V1 + 1796u);
    c.V0 = c.V0 & 0x1u;
    a.WriteU16(c.S0 + 22u, (ushort)c.V1);
    // When bit 0 of the global word is set and the step is not already 16, a call with A0 = 16 is
    // made first.
    if (c.V0 != 0u) {
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 16u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            goto L1;
        }
        c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
        c.A0 = 16u;
        c.RA = 2149182316u;
        RecompiledDispatcher.Call(c, m, 2149225748u);
    }
    // The step is read again after that call rather than reused, so any value the call wrote is
    // seen.
    c.V1 = a.ReadU16(c.S0 + 44u);
    // Steps of 17 or more skip the table and go straight to the shared tail.
    c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
L1:
    if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
        goto L14;
    }
    // The step times four indexes a table of 4-byte code addresses; step 3, for example, reads the
    // word at offset 12.
    c.V0 = c.V1 << 2;
    c.At = 2149187584u;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU32(c.At - 12872u);
    switch (c.V0) {
    case 2149182360u:
        goto L2;
    case 2149182416u:
        goto L3;
    case 2149182492u:
        goto L4;
    case 2149182692u:
        goto L7;
    case 2149182836u:
        goto L10;
    case 2149182872u:
        goto L11;
    case 2149182976u:
        goto L14;
    // A table word that matches no label is handed to the dispatcher, and the method returns at
    // once.
    default:
        RecompiledDispatcher.Call(c, m, c.V0);
        return;
    }
// This state has no jump at its end, so it falls straight into the next state's code in the same
// call.
L2:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1344u;
    c.RA = 2149182376u;
    RBO6_InitializeEntity(c, m);
    c.A0 = 27u;
    c.V0 = a.ReadU16(c.S0 + 48u);
    // The call with A0 = 27 receives the address 188 bytes past this object in A1.
    c.A1 = c.S0 + 188u;
    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
    c.RA = 2149182396u;
    RecompiledDispatcher.Call(c, m, 2149219124u);
    c.V0 = a.ReadU16(c.S0 + 36u);
    c.V1 = a.ReadU16(c.S0 + 48u);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S0 + 236u, (ushort)c.V1);
    a.WriteU16(c.S0 + 224u, (ushort)c.V0);
// Writes 12 to +86, then compares two global words to decide whether calls with A0 = 2 and A0 = 3
// are made.
L3:
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1772u);
    c.V0 = 12u;
    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.A0 = 2u;
        c.RA = 2149182452u;
        RecompiledDispatcher.Call(c, m, 2149225748u);
    }
    c.V0 = a.ReadU16(c.S0 + 48u);
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1784u);
    c.V0 = c.V0 + 1u;
    if (c.V1 != c.V0) goto L14;
    c.A0 = 3u;
    c.RA = 2149182484u;
    RecompiledDispatcher.Call(c, m, 2149225748u);
    goto L14;
// Sub-step 0 goes to the first block below, 1 goes to the next, 2 goes to the final animation, and
// any other value only runs the tail.
L4:
    c.V1 = a.ReadU16(c.S0 + 46u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        goto L_8019ED84;
    }
    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
    if (c.V0 != 0u) {
        c.V0 = 12u;
        if (c.V1 == 0u) goto L_8019ED48;
        goto L14;
    }
    c.V0 = 2u;
    if (c.V1 != c.V0) goto L14;
    goto L6;
// V0 still holds 12 here. The sub-step advances only once the global word at 1772 equals 3.
L_8019ED48:
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1772u);
    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
    c.V0 = 3u;
    if (c.V1 != c.V0) goto L14;
    c.V0 = a.ReadU16(c.S0 + 46u);
    c.V0 = c.V0 + 1u;
    goto L13;
L_8019ED84:
    c.V1 = a.ReadU32(c.S0 + 80u);
    c.V0 = 3u;
    if (c.V1 == c.V0) {
        c.V0 = 4u;
        c.At = 2149056512u;
        a.WriteU32(c.At + 1772u, c.V0);
    } else {
        c.V0 = 4u;
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1868u;
    c.A1 = c.S0;
    c.RA = 2149182628u;
    RBO6_AnimateEntity(c, m);
    // A nonzero result from RBO6_AnimateEntity leaves state unchanged. A zero result sets the
    // global to 5 and calls func_801A9534 with 2.
    if (c.V0 != 0u) {
        c.V0 = 5u;
        goto L14;
    }
    c.V0 = 5u;
    c.At = 2149056512u;
    a.WriteU32(c.At + 1772u, c.V0);
    c.A0 = 2u;
    c.RA = 2149182652u;
    func_801A9534(c, m);
    goto L14;
L6:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1904u;
    c.A1 = c.S0;
    c.RA = 2149182676u;
    RBO6_AnimateEntity(c, m);
    if (c.V0 != 0u) goto L14;
    goto L9;
// Sub-step 0 never advances inside this method. It animates, and calls with 1634 while the word at
// +80 is 2.
L7:
    c.V1 = a.ReadU16(c.S0 + 46u);
    c.V0 = 1u;
    if (c.V1 != 0u) {
        if (c.V1 != c.V0) goto L14;
        goto L8;
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1880u;
    c.A1 = c.S0;
    c.RA = 2149182740u;
    RBO6_AnimateEntity(c, m);
    if (c.V0 == 0u) {
        c.A0 = 1u;
        c.RA = 2149182756u;
        func_801A9534(c, m);
    }
    c.V1 = a.ReadU32(c.S0 + 80u);
    c.V0 = 2u;
    if (c.V1 != c.V0) goto L14;
    c.A0 = 1634u;
    c.RA = 2149182780u;
    RecompiledDispatcher.Call(c, m, 2149247372u);
    goto L14;
// When the animation returns zero, the global word at 1784 is set to 3, and the code falls into
// the call with A0 = 1.
L8:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1904u;
    c.A1 = c.S0;
    c.RA = 2149182804u;
    RBO6_AnimateEntity(c, m);
    if (c.V0 != 0u) {
        c.V0 = 3u;
        goto L14;
    }
    c.V0 = 3u;
    c.At = 2149056512u;
    a.WriteU32(c.At + 1784u, c.V0);
L9:
    c.A0 = 1u;
    c.RA = 2149182828u;
    RecompiledDispatcher.Call(c, m, 2149225748u);
    goto L14;
L10:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1892u;
    c.A1 = c.S0;
    c.RA = 2149182852u;
    RBO6_AnimateEntity(c, m);
    if (c.V0 != 0u) goto L14;
    a.WriteU16(c.S0 + 80u, (ushort)0);
    a.WriteU16(c.S0 + 82u, (ushort)0);
    goto L14;
L11:
    c.V1 = a.ReadU16(c.S0 + 46u);
    c.V0 = 1u;
    if (c.V1 != 0u) {
        if (c.V1 != c.V0) goto L14;
        goto L12;
    }
    // The value at +80 becomes 16 minus +86; for example, +86 = 12 gives 4. The sub-step becomes
    // 1, and its code runs in the same call.
    c.V1 = 16u;
    c.V0 = a.ReadU16(c.S0 + 46u);
    c.A0 = a.ReadU16(c.S0 + 86u);
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 - c.A0;
    a.WriteU16(c.S0 + 80u, (ushort)c.V1);
    a.WriteU16(c.S0 + 46u, (ushort)c.V0);
L12:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1904u;
    c.A1 = c.S0;
    c.RA = 2149182948u;
    RBO6_AnimateEntity(c, m);
    // When the animation finishes, +80 and +82 are cleared and the sub-step moves from 1 to 2,
    // after which this state only runs the tail.
    if (c.V0 != 0u) goto L14;
    c.V0 = a.ReadU16(c.S0 + 46u);
    a.WriteU16(c.S0 + 80u, (ushort)0);
    a.WriteU16(c.S0 + 82u, (ushort)0);
    c.V0 = c.V0 + 1u;
L13:
    a.WriteU16(c.S0 + 46u, (ushort)c.V0);
// The shared tail clears +86 and +60 whenever the global word at 1768 is nonzero.
L14:
    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1768u);
    if (c.V0 != 0u) {
        a.WriteU16(c.S0 + 86u, (ushort)0);
        a.WriteU16(c.S0 + 60u, (ushort)0);
    }
    c.RA = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
}
}
