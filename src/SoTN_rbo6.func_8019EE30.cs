/*
 * Drives a second object, passed in A0 and kept in S1, through a state machine keyed on its
 * halfword at +44, with a sub-step at +46. The setup state can create two further objects. Every
 * path then reaches a common tail. The tail copies position from halfwords just before the object
 * and adds a clamped per-index offset from a table. It then loads four bytes of settings from a
 * second table, chosen through the +86 value. S0 to S3 and RA are saved in a 40-byte frame and
 * restored at the end.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using RecompiledDispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
public static partial class SoTN_rbo6 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019EE30(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.V1 = 2149056512u;
    c.V1 = a.ReadU16(c.V1 + 1796u);
    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1764u);
    c.SP = c.SP - 40u;
    a.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    a.WriteU32(c.SP + 32u, c.RA);
    a.WriteU32(c.SP + 28u, c.S3);
    a.WriteU32(c.SP + 24u, c.S2);
    a.WriteU32(c.SP + 16u, c.S0);
    c.V0 = c.V0 & 0x1u;
    a.WriteU16(c.S1 + 22u, (ushort)c.V1);
    // This is the same forced call with A0 = 16 as in the other state function, made when bit 0 is
    // set and the step is not 16.
    if (c.V0 != 0u) {
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 16u;
        if (c.V1 != c.V0) {
            c.A0 = 16u;
            c.RA = 2149183104u;
            RecompiledDispatcher.Call(c, m, 2149225748u);
        }
    }
    c.A0 = a.ReadU16(c.S1 + 44u);
    c.A1 = 1u;
    // Step 0 runs setup and falls into step 1. Step 1 animates. Step 2 uses the sub-step. Step 16
    // runs its own block. Any other step only runs the tail.
    if (c.A0 == c.A1) {
        c.V0 = (uint)(((int)c.A0 < 2) ? 1 : 0);
        goto L0;
    }
    c.V0 = (uint)(((int)c.A0 < 2) ? 1 : 0);
    if (c.V0 == 0u) {
        c.V0 = 2u;
        if (c.A0 == c.V0) {
            c.V0 = 16u;
            goto L1;
        }
        c.V0 = 16u;
        if (c.A0 != c.V0) goto L6;
        goto L5;
    }
    if (c.A0 != 0u) goto L6;
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1368u;
    c.RA = 2149183188u;
    RBO6_InitializeEntity(c, m);
    c.V0 = a.ReadU16(c.S1 + 48u);
    c.V1 = a.ReadU16(c.S1 + 48u);
    c.A0 = 2147942400u;
    c.A0 = c.A0 + 28312u;
    a.WriteU32(c.S1 + 92u, c.A0);
    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
    // The +92 word gets the global address. The +96 word gets the same address when +48 is
    // nonzero, and otherwise gets the address 376 bytes into this object.
    if (c.V1 != 0u) {
        a.WriteU32(c.S1 + 96u, c.A0);
    } else {
        c.V0 = c.S1 + 376u;
        a.WriteU32(c.S1 + 96u, c.V0);
    }
L0:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1836u;
    c.A1 = c.S1;
    c.RA = 2149183248u;
    RBO6_AnimateEntity(c, m);
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1772u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.A0 = 2u;
        c.RA = 2149183276u;
        RecompiledDispatcher.Call(c, m, 2149225748u);
    }
    c.V0 = a.ReadU16(c.S1 + 48u);
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1784u);
    c.V0 = c.V0 + 1u;
    // When the global word at 1784 equals +48 plus one, +86 is set to 10.
    if (c.V1 != c.V0) {
        c.V0 = 10u;
        goto L6;
    }
    c.V0 = 10u;
    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
    goto L6;
L1:
    c.V1 = a.ReadU16(c.S1 + 46u);
    // At this point A0 still holds the step value 2, so the compare below against A0 matches
    // sub-step 2.
    if (c.V1 == c.A1) {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        goto L17;
    }
    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
    if (c.V0 != 0u) {
        c.S2 = 0u;
        if (c.V1 == 0u) goto L2;
        goto L6;
    }
    if (c.V1 == c.A0) {
        c.V0 = 3u;
        goto L3;
    }
    c.V0 = 3u;
    if (c.V1 != c.V0) goto L6;
    goto L4;
L2:
    c.S3 = 2148007936u;
    c.S3 = c.S3 - 25192u;
// This loop runs exactly twice, with S2 counting 1 and then 2. Each pass polls interrupts and
// requests an object. Only a nonzero result is set up: it gets a call with A0 = 31, this object's
// +48, and this object's +36 plus 4.
L16:
    c.A0 = c.S3;
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A1 = c.S3 + 1504u;
    c.RA = 2149183392u;
    RBO6_AllocEntity(c, m);
    c.S0 = c.V0;
    c.S2 = c.S2 + 1u;
    if (c.S0 != 0u) {
        c.A0 = 31u;
        c.A1 = c.S0;
        c.RA = 2149183416u;
        RecompiledDispatcher.Call(c, m, 2149219124u);
        c.V0 = a.ReadU16(c.S1 + 48u);
        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 36u);
        c.V0 = c.V0 + 4u;
        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
    }
    c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
    if (c.V0 != 0u) goto L16;
    c.A0 = c.S3;
    c.V0 = a.ReadU16(c.S1 + 46u);
    c.V1 = 9u;
    // After the loop, +86 becomes 9 and the sub-step advances. Execution then continues into the
    // sub-step 1 check in the same call.
    a.WriteU16(c.S1 + 86u, (ushort)c.V1);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
L17:
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1772u);
    c.V0 = 3u;
    if (c.V1 != c.V0) goto L6;
    c.A0 = 2u;
    c.RA = 2149183504u;
    func_801A9534(c, m);
    goto L6;
L3:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1844u;
    c.A1 = c.S1;
    c.RA = 2149183528u;
    RBO6_AnimateEntity(c, m);
    c.V1 = 2149056512u;
    c.V1 = a.ReadU32(c.V1 + 1772u);
    c.V0 = 5u;
    // Sub-step 2 calls func_801A9534 with 3 once the global word at 1772 equals 5. It does not
    // advance the sub-step itself.
    if (c.V1 != c.V0) goto L6;
    c.A0 = 3u;
    c.RA = 2149183556u;
    func_801A9534(c, m);
    goto L6;
L4:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1860u;
    c.A1 = c.S1;
    c.RA = 2149183580u;
    RBO6_AnimateEntity(c, m);
    if (c.V0 != 0u) goto L6;
    c.A0 = 1u;
    c.RA = 2149183596u;
    RecompiledDispatcher.Call(c, m, 2149225748u);
    goto L6;
// Step 16 acts only while the sub-step is 0: it clears +60, sets +86 to 9, and moves the sub-step
// to 1.
L5:
    c.V0 = a.ReadU16(c.S1 + 46u);
    c.V1 = 9u;
    if (c.V0 == 0u) {
        c.V0 = a.ReadU16(c.S1 + 46u);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        a.WriteU16(c.S1 + 86u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
// The halfword 102 bytes back is sign-extended, then reduced by 12 and clamped to 0 through 4. For
// example, 14 gives 2, 5 gives 0, and 30 gives 4.
L6:
    c.V0 = a.ReadU16(c.S1 - 186u);
    c.V1 = (uint)(short)a.ReadU16(c.S1 - 102u);
    c.A0 = a.ReadU16(c.S1 - 182u);
    c.A1 = c.V1 - 12u;
    a.WriteU16(c.S1 + 2u, (ushort)c.V0);
    a.WriteU16(c.S1 + 6u, (ushort)c.A0);
    if ((int)c.A1 < 0) c.A1 = 0u;
    c.V0 = (uint)(((int)c.A1 < 5) ? 1 : 0);
    if (c.V0 == 0u) c.A1 = 4u;
    c.V0 = a.ReadU16(c.S1 + 48u);
    // Each 4-byte table entry holds an X offset, which is added when +48 is zero and subtracted
    // otherwise, followed by a Y offset that is always added.
    if (c.V0 == 0u) {
        c.V0 = c.A1 << 2;
        c.V1 = a.ReadU16(c.S1 + 2u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 2056u);
        c.V1 = c.V1 + c.V0;
    } else {
        c.V0 = c.A1 << 2;
        c.V1 = a.ReadU16(c.S1 + 2u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 2056u);
        c.V1 = c.V1 - c.V0;
    }
    a.WriteU16(c.S1 + 2u, (ushort)c.V1);
    c.V1 = c.A1 << 2;
    c.V0 = a.ReadU16(c.S1 + 6u);
    c.At = 2149056512u;
    c.At = c.At + c.V1;
    c.V1 = a.ReadU16(c.At + 2058u);
    // The signed +86 value indexes a byte table. That byte times four then selects a 4-byte
    // record.
    c.A0 = (uint)(short)a.ReadU16(c.S1 + 86u);
    c.V0 = c.V0 + c.V1;
    a.WriteU16(c.S1 + 6u, (ushort)c.V0);
    c.At = 2149056512u;
    c.At = c.At + c.A0;
    c.V0 = a.ReadU8(c.At + 2132u);
    c.V1 = 2149056512u;
    c.V1 = c.V1 + 2104u;
    c.V0 = c.V0 << 2;
    c.V1 = c.V0 + c.V1;
    c.V0 = a.ReadU8(c.V1);
    c.V1 = c.V1 + 1u;
    // Shifting left 24 and arithmetically right 24 sign-extends the byte, so 0xFE is stored as -2,
    // which is 0xFFFE.
    c.V0 = c.V0 << 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    a.WriteU16(c.S1 + 16u, (ushort)c.V0);
    c.V0 = a.ReadU8(c.V1);
    c.V1 = c.V1 + 1u;
    c.V0 = c.V0 << 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    a.WriteU16(c.S1 + 18u, (ushort)c.V0);
    c.V0 = a.ReadU8(c.V1);
    a.WriteU8(c.S1 + 70u, (byte)c.V0);
    c.V0 = a.ReadU8(c.V1 + 1u);
    a.WriteU8(c.S1 + 71u, (byte)c.V0);
    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1768u);
    // A zero global word at 1768 sets +60 to 3. A nonzero one clears +86 and +60.
    if (c.V0 == 0u) {
        c.V0 = 3u;
        a.WriteU16(c.S1 + 60u, (ushort)c.V0);
    } else {
        c.V0 = 3u;
        a.WriteU16(c.S1 + 86u, (ushort)0);
        a.WriteU16(c.S1 + 60u, (ushort)0);
    }
    c.RA = a.ReadU32(c.SP + 32u);
    c.S3 = a.ReadU32(c.SP + 28u);
    c.S2 = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 40u;
}
}
}
