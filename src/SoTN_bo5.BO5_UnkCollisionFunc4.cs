/*
 * Runs one directional collision probe for an object reached through a global pointer (P below),
 * plus update and spawn routines for related entities. Every routine follows the same register
 * convention: arguments in A0 to A3, a result in V0, and S0 to S5 and RA saved in a stack frame
 * and restored before return. The probe routine moves a halfword of P by three units, then calls a
 * function whose address it reads from memory, with a stack buffer to receive the result. From
 * that result it adjusts several words of P and returns a packed status byte. The two entity
 * routines run setup when the halfword at +44 is zero and a per-frame update otherwise. The spawn
 * routines fill new entities from a source entity or from the same global pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo5 {

    /// <summary>
    /// Probes in the direction chosen by the low two bits of A0. Values 0 and 1 step the halfword
    /// at P+6 by +3 and -3; values 2 and 3 step the halfword at P+2 by +3 and -3. The packed byte
    /// it returns in V0 is the direction, plus 64 or 128 for the kind of contact, plus flag values
    /// taken from the probe result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_UnkCollisionFunc4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The argument is copied into S0 before func_801AA380 runs, so it survives the call.
        c.SP -= 88u; mem.WriteU32(c.SP + 56u, c.S0); c.S0 = c.A0; mem.WriteU32(c.SP + 80u, c.RA); mem.WriteU32(c.SP + 76u, c.S5); mem.WriteU32(c.SP + 72u, c.S4); mem.WriteU32(c.SP + 68u, c.S3); mem.WriteU32(c.SP + 64u, c.S2); mem.WriteU32(c.SP + 60u, c.S1);
        c.RA = 2149246768u;
        func_801AA380(c, m);
        // These start at zero, so a path that finds nothing adds no bits to the final sum.
        c.S2 = 0u;
        c.S4 = 0u;
        c.S5 = 0u;
        // After masking to two bits only 0 to 3 are possible, so the default jump below is never
        // taken. The tests check for 1 first, then below 2 (that is, 0), then 2, then 3.
        c.S0 = c.S0 & 3u;
        c.V1 = c.S0 & 255u;
        c.V0 = 1u;
        c.S1 = 0u;
        if (c.V1 == c.V0) goto L_801A9690;
        c.V0 = c.V1 < 2 ? 1u : 0u;
        // A2 is set before the branch, so each case passes SP+16 as the buffer the probe function
        // fills.
        c.A2 = c.SP + 16u;
        if (c.V0 != 0) goto L_801A95F4;
        c.V0 = 2u;
        if (c.V1 == c.V0) goto L_801A9814;
        c.V0 = 3u;
        if (c.V1 == c.V0) goto L_801A99D8;
        goto L_801A9C2C;
        L_801A95F4:
        if (c.V1 == 0u) goto L_801A9610;
        goto L_801A9C2C;
        L_801A9610:
        c.A3 = 0u;
        // P is reloaded from the same fixed address before each use. S3 holds the address of the
        // variable holding the probe function, and that variable is read again before each
        // Dispatcher.Call.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A1 = mem.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
        // The stepped value is written back to P, so the move stays after return. The shift left
        // by 16 followed by an arithmetic shift right sign-extends it: 65535 becomes -1.
        c.A1 = c.A1 + 3u;
        mem.WriteU16(c.V0 + 6u, (ushort)(c.A1));
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149246912u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.A2 = c.SP + 16u;
        // A zero word at SP+16 means the first probe found nothing, which leads to the no-contact
        // path.
        if (c.V0 == 0u) goto L_801A9730;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // S1 keeps the low halfword of the first result for the flag decoding at the end. The
        // halfword at buffer offset 24 is added to P+6, and the second probe is made 4 units back
        // from there.
        c.S1 = mem.ReadU16(c.SP + 16u);
        c.V1 = mem.ReadU16(c.SP + 40u);
        c.A1 = mem.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
        c.A1 = c.A1 + c.V1;
        mem.WriteU16(c.V0 + 6u, (ushort)(c.A1));
        c.A1 = c.A1 - 4u;
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149246988u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 2u;
        // Unless bit 1 of the second result is set, it leaves with only the direction and the
        // flags, since S2 is still 0.
        if (c.V0 == 0u) goto L_801A9C2C;
        c.V0 = c.S1 & 32768u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        // Both branches end with P+8 = 0 and P+12 = -|old P+8|. Old 5 jumps straight to
        // L_801A9938, giving P+12 = -5. Old -5 rewrites P+8 to 5, which is reloaded at L_801A9928
        // and negated to -5. S0 becomes 2 if old P+8 was positive, otherwise 3.
        c.V0 = mem.ReadU32(c.V1 + 8u);
        c.S2 = 64u;
        c.S0 = 2u;
        if ((int)(c.V0) > 0) goto L_801A9938;
        c.S0 = 3u;
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.V1 + 8u, c.V0);
        goto L_801A9928;
        L_801A9730:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = mem.ReadU32(c.A0 + 0u);
        c.V1 = mem.ReadU32(c.A0 + 8u);
        c.A1 = mem.ReadU32(c.A0 + 8u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.A0 + 0u, c.V0);
        c.S0 = 3u;
        if ((int)(c.A1) > 0) goto L_801A97C0;
        c.S0 = 2u;
        c.V0 = 0u - c.A1;
        mem.WriteU32(c.A0 + 8u, c.V0);
        goto L_801A97C0;
        L_801A9690:
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A1 = mem.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
        c.A1 = c.A1 - 3u;
        mem.WriteU16(c.V0 + 6u, (ushort)(c.A1));
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149247180u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.A2 = c.SP + 16u;
        if (c.V0 == 0u) goto L_801A9958;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S1 = mem.ReadU16(c.SP + 16u);
        c.V1 = mem.ReadU16(c.SP + 48u);
        c.A1 = mem.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
        c.A1 = c.A1 + c.V1;
        mem.WriteU16(c.V0 + 6u, (ushort)(c.A1));
        c.A1 = c.A1 + 4u;
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149247256u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) goto L_801A9C2C;
        c.V0 = c.S1 & 32768u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = mem.ReadU32(c.V1 + 8u);
        c.S2 = 64u;
        c.S0 = 2u;
        if ((int)(c.V0) > 0) goto L_801A97C0;
        c.S0 = 3u;
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.V1 + 8u, c.V0);
        // This is shared by several paths. It rereads P+8 because the nonpositive branches have
        // just rewritten it as its negation.
        L_801A97C0:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = mem.ReadU32(c.V0 + 8u);
        mem.WriteU32(c.V0 + 8u, 0u);
        mem.WriteU32(c.V0 + 12u, c.V1);
        goto L_801A9C2C;
        L_801A9958:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = mem.ReadU32(c.A0 + 0u);
        c.V1 = mem.ReadU32(c.A0 + 8u);
        c.A1 = mem.ReadU32(c.A0 + 8u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.A0 + 0u, c.V0);
        c.S0 = 3u;
        if ((int)(c.A1) > 0) goto L_801A9928;
        c.S0 = 2u;
        c.V0 = 0u - c.A1;
        mem.WriteU32(c.A0 + 8u, c.V0);
        // This rereads the possibly negated P+8. L_801A9938 is entered directly when V0 already
        // holds the unchanged positive value.
        L_801A9928:
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = mem.ReadU32(c.V1 + 8u);
        L_801A9938:
        mem.WriteU32(c.V1 + 8u, 0u);
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.V1 + 12u, c.V0);
        goto L_801A9C2C;
        L_801A9814:
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A0 = mem.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 + 3u;
        mem.WriteU16(c.V0 + 2u, (ushort)(c.A0));
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149247500u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.A2 = c.SP + 16u;
        if (c.V0 == 0u) goto L_801A9A04;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S1 = mem.ReadU16(c.SP + 16u);
        c.V1 = mem.ReadU16(c.SP + 36u);
        c.A0 = mem.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 + c.V1;
        mem.WriteU16(c.V0 + 2u, (ushort)(c.A0));
        c.A0 = c.A0 - 4u;
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149247576u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto L_801A9C2C;
        c.V0 = c.S1 & 32768u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = mem.ReadU32(c.V1 + 12u);
        c.S2 = 64u;
        c.S0 = 0u;
        if ((int)(c.V0) > 0) goto L_801A9C08;
        c.S0 = 1u;
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.V1 + 12u, c.V0);
        goto L_801A9BF8;
        L_801A9A04:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = mem.ReadU32(c.A0 + 4u);
        c.V1 = mem.ReadU32(c.A0 + 12u);
        c.A1 = mem.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.A0 + 4u, c.V0);
        c.S0 = 1u;
        if ((int)(c.A1) > 0) goto L_801A9A94;
        c.S0 = 0u;
        c.V0 = 0u - c.A1;
        mem.WriteU32(c.A0 + 12u, c.V0);
        goto L_801A9A94;
        L_801A99D8:
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A0 = mem.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - 3u;
        mem.WriteU16(c.V0 + 2u, (ushort)(c.A0));
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149247764u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.A2 = c.SP + 16u;
        if (c.V0 == 0u) goto L_801A9ACC;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.S1 = mem.ReadU16(c.SP + 16u);
        c.V1 = mem.ReadU16(c.SP + 44u);
        c.A0 = mem.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 + c.V1;
        mem.WriteU16(c.V0 + 2u, (ushort)(c.A0));
        c.A0 = c.A0 + 4u;
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149247840u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto L_801A9C2C;
        c.V0 = c.S1 & 32768u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = mem.ReadU32(c.V1 + 12u);
        c.S2 = 64u;
        c.S0 = 0u;
        if ((int)(c.V0) > 0) goto L_801A9A94;
        c.S0 = 1u;
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.V1 + 12u, c.V0);
        L_801A9A94:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = mem.ReadU32(c.V0 + 12u);
        mem.WriteU32(c.V0 + 12u, 0u);
        mem.WriteU32(c.V0 + 8u, c.V1);
        goto L_801A9C2C;
        L_801A9ACC:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = mem.ReadU32(c.A0 + 4u);
        c.V1 = mem.ReadU32(c.A0 + 12u);
        c.A1 = mem.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.A0 + 4u, c.V0);
        c.S0 = 1u;
        if ((int)(c.A1) > 0) goto L_801A9BF8;
        c.S0 = 0u;
        c.V0 = 0u - c.A1;
        mem.WriteU32(c.A0 + 12u, c.V0);
        L_801A9BF8:
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = mem.ReadU32(c.V1 + 12u);
        L_801A9C08:
        mem.WriteU32(c.V1 + 12u, 0u);
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.V1 + 8u, c.V0);
        L_801A9C2C:
        c.V0 = c.S1 & 32768u;
        if (c.V0 != 0u) c.S4 = 4u;
        c.V0 = c.S1 & 4096u;
        if (c.V0 != 0u) c.S4 = 8u;
        c.V0 = c.S1 & 8192u;
        if (c.V0 != 0u) c.S4 = 12u;
        c.V0 = c.S1 & 2048u;
        if (c.V0 != 0u) c.S5 = 32u;
        c.V0 = c.S1 & 16384u;
        if (c.V0 != 0u) c.S5 = 16u;
        // The parts use separate bits: S0 bits 0-1, S4 bits 2-3, S5 bits 4-5, S2 bits 6-7. The sum
        // therefore acts as an OR. For example, direction 2 with contact (64), bit 15 (4) and bit
        // 14 (16) gives 86.
        c.V0 = c.S0 + c.S2;
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255u;
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP += 88;
        return;
    }

    /// <summary>
    /// Runs setup when +44 is zero. On later calls it counts updates at +82 and destroys the entity
    /// once the count reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_EntityIntenseExplosion(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24u; mem.WriteU32(c.SP + 16u, c.S0); c.S0 = c.A0; mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u) goto L_801A93D8;
        // The table address given to BO5_InitializeEntity is the same one BO5_InitializeUnkEntity
        // uses.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1132u;
        c.RA = 2149248184u;
        BO5_InitializeEntity(c, m);
        c.V0 = 33136u;
        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        c.V0 = 5u;
        mem.WriteU16(c.S0 + 84u, (ushort)(c.V0));
        c.V0 = 1u;
        mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
        // Bits 4-7 of +48 choose the pair of values: if any is set, +22 = 33173 and byte +24 = 16;
        // otherwise +22 keeps 33136 and +24 = 48.
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = 48u;
        c.V0 = c.V0 & 240u;
        if (c.V0 != 0u) goto L_801A936C;
        mem.WriteU8(c.S0 + 24u, (byte)(c.V1));
        L_801A933C:
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 65280u;
        if (c.V0 == 0u) goto L_801A9350;
        c.V0 = c.V0 >> 8;
        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        L_801A9350:
        c.V0 = mem.ReadU16(c.S0 + 36u);
        c.V0 = c.V0 + 8u;
        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        goto L_801A953C;
        L_801A936C:
        c.V0 = 33173u;
        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        c.V0 = 16u;
        mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
        goto L_801A933C;
        L_801A93D8:
        c.V0 = mem.ReadU16(c.S0 + 82u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 82u, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 4u);
        c.V1 = mem.ReadU16(c.S0 + 82u);
        c.V0 = c.V0 - 16384u;
        c.V1 = c.V1 & 1u;
        mem.WriteU32(c.S0 + 4u, c.V0);
        if (c.V1 != 0u) goto L_801A9410;
        c.V0 = mem.ReadU16(c.S0 + 86u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
        L_801A9410:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
        c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
        if (c.V0 != 0u) goto L_801A953C;
        c.A0 = c.S0;
        c.RA = 2149248372u;
        DestroyEntity_bo5(c, m);
        L_801A953C:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Runs setup once, then each later call runs func_801AA380 and animates the entity from a
    /// table, destroying it when BO5_AnimateEntity returns zero in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_InitializeUnkEntity(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24u; mem.WriteU32(c.SP + 16u, c.S0); c.S0 = c.A0; mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u) goto L_801A972C;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1132u;
        c.RA = 2149248440u;
        BO5_InitializeEntity(c, m);
        c.V0 = 240u;
        mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
        c.V0 = 416u;
        mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 28u, (ushort)(c.V0));
        c.V0 = 8u;
        mem.WriteU16(c.S0 + 84u, (ushort)(c.V0));
        c.V0 = 1u;
        mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
        // 16 is added to +36 in both branches. +22 takes +48 when that is nonzero, otherwise
        // 33120.
        c.V0 = mem.ReadU16(c.S0 + 36u);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 + 16u;
        if (c.V1 != 0u) goto L_801A9708;
        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        c.V0 = 33120u;
        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        L_801A96C4:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L_801A9888;
        L_801A9708:
        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 48u);
        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        goto L_801A96C4;
        L_801A972C:
        c.RA = 2149248544u;
        func_801AA380(c, m);
        // BO5_AnimateEntity takes the table address in A0 and the entity in A1.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5916u;
        c.A1 = c.S0;
        c.RA = 2149248560u;
        BO5_AnimateEntity(c, m);
        if (c.V0 != 0u) goto L_801A9888;
        c.A0 = c.S0;
        c.RA = 2149248576u;
        DestroyEntity_bo5(c, m);
        L_801A9888:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Takes an id in A0, a source entity in A1 and a target entity in A2. It fills the target from
    /// the id and copies several fields from the source.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_MakeEntityFromId(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u; mem.WriteU32(c.SP + 24u, c.S2); c.S2 = c.A1; mem.WriteU32(c.SP + 20u, c.S1); c.S1 = c.A2; mem.WriteU32(c.SP + 16u, c.S0); c.S0 = c.A0; mem.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149248636u;
        // The target goes through DestroyEntity_bo5 before any field is written, so the writes
        // below are what it holds on return.
        DestroyEntity_bo5(c, m);
        mem.WriteU16(c.S1 + 38u, (ushort)(c.S0));
        c.S0 = c.S0 & 65535u;
        // The low 16 bits of the id, times 4, index a table of 32-bit words at a fixed base plus
        // 920. For example, id 3 reads base+932 into target +40.
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 920u);
        mem.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S2 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S2 + 90u);
        mem.WriteU16(c.S1 + 90u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S2 + 36u);
        // +52 gets the same constant, ORed with 8192, whatever the source holds.
        c.V1 = 3439329280u;
        mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S2 + 84u);
        c.V1 = c.V1 | 8192u;
        mem.WriteU32(c.S1 + 52u, c.V1);
        mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S2 + 22u);
        // If bit 15 of the source's +22 is set, the target's +22 comes from the source's +106
        // instead.
        c.V0 = c.V1 & 32768u;
        if (c.V0 != 0u) goto L_801A9A00;
        mem.WriteU16(c.S1 + 22u, (ushort)(c.V1));
        L_801A99D8:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32;
        return;
        L_801A9A00:
        c.V0 = mem.ReadU16(c.S2 + 106u);
        mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
        goto L_801A99D8;
    }

    /// <summary>
    /// Tries six times to allocate an entity and set it up from the global object with kind 2. All
    /// six share one random pair of values and each gets a countdown byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_MakeExplosions(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 48u; mem.WriteU32(c.SP + 40u, c.RA); mem.WriteU32(c.SP + 36u, c.S5); mem.WriteU32(c.SP + 32u, c.S4); mem.WriteU32(c.SP + 28u, c.S3); mem.WriteU32(c.SP + 24u, c.S2); mem.WriteU32(c.SP + 20u, c.S1); mem.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149248832u;
        Random_bo5(c, m);
        // S4 is 0 to 3. S3 is (r & 15) * 256 - 2048, which ranges from -2048 to 1792 in steps of
        // 256: r & 15 = 3 gives -1280.
        c.S4 = c.V0 & 3u;
        c.RA = 2149248840u;
        Random_bo5(c, m);
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048u;
        c.S1 = 0u;
        // S2 is passed to BO5_AllocEntity as the start of the search range, with S2+6016 as its
        // end.
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 10152u;
        c.S5 = 6u;
        L_801A9EAC:
        c.A0 = c.S2;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = c.S2 + 6016u;
        c.RA = 2149248880u;
        BO5_AllocEntity(c, m);
        c.S0 = c.V0;
        // A failed allocation returns zero and skips setup, but still uses up one of the six
        // passes, so fewer than six entities may be made.
        if (c.S0 == 0u) goto L_801A9F00;
        c.A0 = 2u;
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU32(c.A1 - 15432u);
        c.A2 = c.S0;
        c.RA = 2149248908u;
        BO5_CreateEntityFromEntity(c, m);
        // Byte +133 counts down from 6 on the first pass to 1 on the last.
        c.V0 = c.S5 - c.S1;
        mem.WriteU8(c.S0 + 133u, (byte)(c.V0));
        mem.WriteU16(c.S0 + 128u, (ushort)(c.S3));
        mem.WriteU8(c.S0 + 132u, (byte)(c.S4));
        L_801A9F00:
        c.S1 = c.S1 + 1u;
        c.V0 = c.S1 < 6 ? 1u : 0u;
        if (c.V0 != 0u) goto L_801A9EAC;
        c.A0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 48;
        return;
    }
}
