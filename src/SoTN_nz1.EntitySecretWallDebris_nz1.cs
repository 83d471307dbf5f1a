/*
 * Five entity routines, each run once per frame with the entity pointer in A0, which they keep in
 * a saved register while switching on the halfword at entity offset 44 as a step counter. Step 0
 * calls InitializeEntity_nz1 with a per-routine table pointer and fills in fields. Later steps
 * move the entity, test collision through a function pointer read from memory, spawn children with
 * CreateEntityFromEntity_nz1, or call DestroyEntity_nz1. The routines share state only through
 * emulated memory and the CpuContext registers, and each reserves a stack frame, saves the S
 * registers and RA it uses, and restores them on one exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    /// <summary>
    /// Steps 0 and 1 are live and any other step returns at once. Step 0 sets a launch vector and
    /// then falls through into the step 1 code in the same frame. Step 1 moves the entity, adds
    /// gravity-like increments, and on a collision hit either splits into two children or bounces
    /// and eventually spawns one child and destroys itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySecretWallDebris_nz1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        // The 80-byte frame holds the saved registers at offsets 56..76, and offsets 16 upward are
        // a result buffer for the collision call.
        c.SP -= 80U;
        a.WriteU32((c.SP + 60U), c.S1);
        c.S1 = c.A0;
        a.WriteU32((c.SP + 76U), c.RA);
        a.WriteU32((c.SP + 72U), c.S4);
        a.WriteU32((c.SP + 68U), c.S3);
        a.WriteU32((c.SP + 64U), c.S2);
        a.WriteU32((c.SP + 56U), c.S0);
        c.V1 = a.ReadU16((c.S1 + 44U));
        c.V0 = 1U;
        if (c.V1 != 0U)
        {
            if (c.V1 != c.V0) goto L_0x0003FA68;
            goto L_0x0003F8F8;
        }
        c.A0 = 2149056512U;
        c.A0 += 2964U;
        c.RA = 2149226516U;
        InitializeEntity_nz1(c, m);
        c.V0 = 4U;
        a.WriteU8((c.S1 + 25U), (byte) c.V0);
        c.V0 = 8U;
        a.WriteU16((c.S1 + 86U), (ushort) c.V0);
        // RA is loaded with a fixed value before every call so that callee frames see a consistent
        // return register.
        c.RA = 2149226536U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        // S2 becomes the launch magnitude in the range 16..47, and step 9's branch below rerolls
        // it the same way.
        c.V0 &= 31U;
        c.V1 = a.ReadU16((c.S1 + 48U));
        c.S2 = c.V0 + 16U;
        if (c.V1 == 0U) goto L_0x0003F7F0;
        c.RA = 2149226564U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        c.V0 &= 63U;
        c.V0 <<= 4;
        // With a nonzero halfword at +48 the angle is 0x400 plus a 0..1008 offset in steps of 16.
        // For example, a masked 5 gives 0x400|80 = 1104. Otherwise the 0xC00 base gives
        // 3072..4080.
        c.V1 = c.V0 | 0x400U;
        goto L_0x0003F820;
        L_0x0003F7F0:
        c.RA = 2149226588U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        c.V0 &= 63U;
        c.V0 <<= 4;
        c.V1 = c.V0 | 0xC00U;
        L_0x0003F820:
        c.V0 = a.ReadU16((c.S1 + 48U));
        // Bit 0x10 of the halfword at +48 selects another angle formula and also overwrites the
        // halfword at +86 with 9. Without it, V0 = 9 is loaded but not stored.
        c.V0 &= 0x10U;
        if (c.V0 != 0U) goto L_0x0003F848;
        c.V0 = 9U;
        goto L_0x0003F89C;
        L_0x0003F848:
        c.V0 = 9U;
        a.WriteU16((c.S1 + 86U), (ushort) c.V0);
        c.RA = 2149226628U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        c.V0 &= 31U;
        c.S2 = c.V0 + 16U;
        c.RA = 2149226640U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        // V1 = r*6 + 0x900, computed as ((r<<1)+r)<<1, using the whole unmasked result of the
        // call.
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 1;
        c.V1 += 0x900U;
        L_0x0003F89C:
        c.S0 = c.V1 << 16;
        // Sign-extending the low 16 bits keeps the angle passed to rcos and rsin in halfword
        // range.
        c.S0 = (uint)((int) c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149226672U;
        SoTN_main.rcos(c, m);
        {
            // The word at +8 gets S2 times the rcos result, and the word at +12 gets S2 times the
            // rsin result. Only the low 32 bits of each 64-bit product are kept.
            long product = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.A0 = c.S0;
        c.V0 = c.LO;
        a.WriteU32((c.S1 + 8U), c.V0);
        c.RA = 2149226692U;
        SoTN_main.rsin(c, m);
        {
            long product = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V1 = a.ReadU32((c.S1 + 8U));
        c.V0 = c.LO;
        a.WriteU32((c.S1 + 12U), c.V0);
        // A negative word at +8 stores 1 into the halfword at +20.
        if ((int)c.V1 >= 0) goto L_0x0003F8F8;
        c.V0 = 1U;
        a.WriteU16((c.S1 + 20U), (ushort) c.V0);
        L_0x0003F8F8:
        c.RA = 2149226728U;
        MoveEntity_nz1(c, m);
        c.A0 = a.ReadU16((c.S1 + 30U));
        c.V1 = a.ReadU16((c.S1 + 48U));
        c.V0 = c.A0 + 32U;
        // A nonzero halfword at +48 gives +30 a net step of 64 per frame, because the first write
        // of +32 is overwritten at once. Otherwise the step is 32.
        if (c.V1 == 0U) goto L_0x0003F938;
        a.WriteU16((c.S1 + 30U), (ushort) c.V0);
        c.V0 = c.A0 + 64U;
        a.WriteU16((c.S1 + 30U), (ushort) c.V0);
        goto L_0x0003F93C;
        L_0x0003F938:
        a.WriteU16((c.S1 + 30U), (ushort) c.V0);
        L_0x0003F93C:
        c.A2 = c.SP + 16U;
        c.A3 = 0U;
        // Collision call arguments: A0 is the sign-extended x at +2, A1 is the y at +6 plus 6, A2
        // points to the stack buffer, and A3 is 0. The target address is read from memory at call
        // time.
        c.A0 = (uint)(short) a.ReadU16((c.S1 + 2U));
        c.V0 = a.ReadU32((c.S1 + 12U));
        c.A1 = (uint)(short) a.ReadU16((c.S1 + 6U));
        // Adds 8192 to the word at +12 each frame before the probe.
        c.V0 += 8192U;
        a.WriteU32((c.S1 + 12U), c.V0);
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32((c.V0 - 14404U));
        c.A1 += 6U;
        c.RA = 2149226804U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32((c.SP + 16U));
        c.V0 &= 1U;
        // Bit 0 of the first buffer word signals a hit. With no hit, the entity simply keeps
        // flying.
        if (c.V0 == 0U) goto L_0x0003FA68;
        c.V0 = a.ReadU16((c.S1 + 6U));
        // On a hit, the halfword at buffer offset 24 (SP+40) is added to y so the entity is
        // snapped by the amount the probe reports.
        c.A0 = a.ReadU16((c.SP + 40U));
        c.V1 = a.ReadU16((c.S1 + 48U));
        c.V0 += c.A0;
        c.V1 &= 0x10U;
        if (c.V1 != 0U) goto L_0x0003F9CC;
        a.WriteU16((c.S1 + 6U), (ushort) c.V0);
        c.S2 = 0U;
        c.S3 = 2148007936U;
        c.S3 -= 10152U;
        c.S4 = 0x10U;
        c.A0 = c.S3;
        // This loop runs exactly twice, because S2 counts up from 0 and continues while S2 < 2.
        // Each pass asks the dispatched routine for a slot between S3 and S3+6016, and a nonzero
        // result becomes a type-35 child whose halfword at +48 is 0x10. A zero result skips only
        // that child.
        L_0x0003F98C:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = c.S3 + 6016U;
        c.RA = 2149226880U;
        Dispatcher.Call(c, m, 0x801B038C);
        c.S0 = c.V0;
        c.S2 += 1U;
        if (c.S0 == 0U) goto L_0x0003F9B0;
        c.A0 = 35U;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149226908U;
        CreateEntityFromEntity_nz1(c, m);
        a.WriteU16((c.S0 + 48U), (ushort) c.S4);
        L_0x0003F9B0:
        c.V0 = ((int) c.S2 < 2)?1U:0U;
        c.A0 = c.S3;
        if (c.V0 != 0U) goto L_0x0003F98C;
        c.A0 = c.S3;
        c.A0 = 1604U;
        c.RA = 2149226932U;
        // After both spawns, sound 1604 plays and the parent is destroyed.
        PlaySfxPositional_nz1(c, m);
        goto L_0x0003FA30;
        L_0x0003F9CC:
        a.WriteU16((c.S1 + 6U), (ushort) c.V0);
        c.V1 = a.ReadU32((c.S1 + 12U));
        c.V0 = 32767U;
        // With bit 0x10 set, a word at +12 above 32767 bounces instead of ending the entity.
        // Values up to 32767, including all negative ones, play sound 1619, spawn at most one
        // type-6 child with +48 = 16, and destroy the parent.
        c.V0 = ((int) c.V0 < (int) c.V1)?1U:0U;
        if (c.V0 != 0U) goto L_0x0003FA54;
        c.V0 = 1431633920U;
        c.A0 = 1619U;
        c.RA = 2149226968U;
        PlaySfxPositional_nz1(c, m);
        c.A0 = 2148007936U;
        c.A0 -= 10152U;
        c.A1 = c.A0 + 6016U;
        c.RA = 2149226984U;
        Dispatcher.Call(c, m, 0x801B038C);
        c.S0 = c.V0;
        if (c.S0 != 0U) goto L_0x0003FA24;
        // When no slot is free, the parent is still destroyed without a child.
        c.A0 = 6U;
        goto L_0x0003FA30;
        L_0x0003FA24:
        c.A0 = 6U;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149227008U;
        CreateEntityFromEntity_nz1(c, m);
        c.V0 = 16U;
        a.WriteU16((c.S0 + 48U), (ushort) c.V0);
        L_0x0003FA30:
        c.A0 = c.S1;
        c.RA = 2149227024U;
        DestroyEntity_nz1(c, m);
        goto L_0x0003FA68;
        L_0x0003FA54:
        c.V0 = 1431633920U;
        // V0 becomes 0x55555556. The high word of -2v times it, plus one when the product is
        // negative, gives -2v/3 truncated toward zero. For example, v = 36864 gives V1 = -73728,
        // HI = -24577, and the stored value is -24576.
        c.V0 |= 0x5556U;
        c.V1 = 0U - c.V1;
        c.V1 <<= 1;
        {
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V1 = (uint) ((int) c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 -= c.V1;
        a.WriteU32((c.S1 + 12U), c.V0);
        L_0x0003FA68:
        c.RA = a.ReadU32((c.SP + 76U));
        c.S4 = a.ReadU32((c.SP + 72U));
        c.S3 = a.ReadU32((c.SP + 68U));
        c.S2 = a.ReadU32((c.SP + 64U));
        c.S1 = a.ReadU32((c.SP + 60U));
        c.S0 = a.ReadU32((c.SP + 56U));
        c.SP += 80U;
    }

    /// <summary>
    /// Dispatches on step 0, 1 or 2, and any other value returns. Step 0 sets a 16 by 32 proximity
    /// box in bytes +70 and +71 and checks it in the same frame. Step 1 fires when a shared global
    /// word is below 256 and both player distances are inside the box. Step 2 rolls back to step 1
    /// when byte +72 is zero, and otherwise compares the entity x with a global halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRoomExit(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        c.SP -= 24U;
        a.WriteU32((c.SP + 16U), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 20U), c.RA);
        c.V1 = a.ReadU16((c.S0 + 44U));
        c.V0 = 1U;
        if (c.V1 == c.V0) goto L_0x00044310;
        c.V0 = ((int) c.V1 < 2)?1U:0U;
        if (c.V0 == 0U) goto L_0x000442B4;
        // V1 is a zero-extended halfword, so after the checks for 1 and <2 only 0 reaches
        // initialisation here.
        if (c.V1 != 0U) goto L_0x000443B8;
        c.A0 = 2149056512U;
        c.A0 += 2904U;
        c.RA = 2149227192U;
        InitializeEntity_nz1(c, m);
        c.V0 = 0x10U;
        a.WriteU8((c.S0 + 70U), (byte) c.V0);
        c.V0 = 0x20U;
        a.WriteU8((c.S0 + 71U), (byte) c.V0);
        c.V0 = 1U;
        a.WriteU16((c.S0 + 60U), (ushort) c.V0);
        goto L_0x00044310;
        L_0x000442B4:
        c.V0 = 2U;
        if (c.V1 != c.V0) goto L_0x000443B8;
        c.V0 = a.ReadU8((c.S0 + 72U));
        if (c.V0 != 0U) goto L_0x000442E8;
        // A zero byte at +72 drops the step from 2 back to 1 for the next frame, but the x
        // comparison below still runs this frame.
        c.V0 = a.ReadU16((c.S0 + 44U));
        c.V0 -= 1U;
        a.WriteU16((c.S0 + 44U), (ushort) c.V0);
        L_0x000442E8:
        c.V0 = 2147942400U;
        c.V0 = (uint)(short) a.ReadU16((c.V0 + 13274U));
        c.V1 = (uint)(short) a.ReadU16((c.S0 + 2U));
        c.V0 = ((int) c.V0 < (int) c.V1)?1U:0U;
        // When the global halfword is less than the entity x, several globals are reset: one word
        // to 0x100, the word tested at step 1 to 0xF0, the compared halfword to 0x70, and another
        // halfword to 0x5F. A global counter word is also incremented.
        if (c.V0 == 0U) goto L_0x000443B4;
        c.V0 = 0x100U;
        c.At = 2147942400U;
        a.WriteU32((c.At + 12480U), c.V0);
        c.V0 = 0xF0U;
        c.At = 2148073472U;
        a.WriteU32((c.At + 29680U), c.V0);
        c.V0 = 0x70U;
        c.At = 2147942400U;
        a.WriteU16((c.At + 13274U), (ushort) c.V0);
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32((c.V0 + 12464U));
        c.V1 = 0x5FU;
        c.At = 2147942400U;
        a.WriteU16((c.At + 13308U), (ushort) c.V1);
        c.V0 += 1U;
        c.At = 2147942400U;
        a.WriteU32((c.At + 12464U), c.V0);
        goto L_0x000443B8;
        L_0x00044310:
        c.V0 = 2148073472U;
        c.V0 = a.ReadU32((c.V0 + 29680U));
        c.V0 = ((int) c.V0 < 256)?1U:0U;
        // The step 1 trigger needs that global word below 256 as a signed value, so the 0xF0
        // written by step 2 qualifies.
        if (c.V0 == 0U) goto L_0x000443B8;
        c.RA = 2149227248U;
        GetDistanceToPlayerX_nz1(c, m);
        c.V1 = a.ReadU8((c.S0 + 70U));
        c.V0 = ((int) c.V0 < (int) c.V1)?1U:0U;
        if (c.V0 == 0U) goto L_0x000443B8;
        c.RA = 2149227276U;
        GetDistanceToPlayerY_nz1(c, m);
        c.V1 = a.ReadU8((c.S0 + 71U));
        c.V0 = ((int) c.V0 < (int) c.V1)?1U:0U;
        // A player outside the y range leaves through the path that only sets V0 to 0x100.
        if (c.V0 == 0U) goto L_0x000443B4;
        c.V0 = 0x100U;
        c.At = 2147942400U;
        a.WriteU32((c.At + 12480U), c.V0);
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32((c.V0 + 12464U));
        c.V1 = 2148073472U;
        c.V1 = a.ReadU32((c.V1 + 29680U));
        c.V0 += 1U;
        // Subtracting 256 from a value known to be below 256 leaves it negative. For example, 240
        // becomes -16, so this trigger cannot fire again until the word is raised.
        c.V1 -= 256U;
        c.At = 2147942400U;
        a.WriteU32((c.At + 12464U), c.V0);
        c.V0 = 0x10U;
        c.At = 2148073472U;
        a.WriteU32((c.At + 29680U), c.V1);
        // Step 16 matches none of the handled cases, so later frames return immediately.
        a.WriteU16((c.S0 + 44U), (ushort) c.V0);
        goto L_0x000443B8;
        L_0x000443B4:
        c.V0 = 0x100U;
        L_0x000443B8:
        c.RA = a.ReadU32((c.SP + 20U));
        c.S0 = a.ReadU32((c.SP + 16U));
        c.SP += 24U;
    }

    /// <summary>
    /// Does its work only at step 0, and later steps return with no effect. It claims a slot from a
    /// routine read through a memory pointer. On -1 it destroys itself. Otherwise it fills a
    /// 52-byte record for that slot with fixed bytes and a position taken from an 8-byte table
    /// entry chosen by the halfword at +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWaterForeground(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        c.SP -= 24U;
        a.WriteU32((c.SP + 16U), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 20U), c.RA);
        c.V0 = a.ReadU16((c.S0 + 44U));
        if (c.V0 != 0U) goto L_0x000445F0;
        c.A0 = 2149056512U;
        c.A0 += 2904U;
        c.RA = 2149227548U;
        InitializeEntity_nz1(c, m);
        c.A0 = 1U;
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32((c.V0 - 14408U));
        c.A1 = 1U;
        c.RA = 2149227572U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        // The slot index is the sign-extended low halfword of the call result, and 0xFFFF means
        // none was available.
        c.A0 = (uint)((int) c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) goto L_0x00044484;
        c.V1 = c.A0 << 1;
        goto L_0x00044498;
        L_0x00044484:
        c.V1 = c.A0 << 1;
        c.A0 = c.S0;
        c.RA = 2149227600U;
        DestroyEntity_nz1(c, m);
        goto L_0x000445F0;
        L_0x00044498:
        c.V1 += c.A0;
        c.V1 <<= 2;
        c.V1 += c.A0;
        c.V1 <<= 2;
        c.V0 = 2148007936U;
        c.V0 += 28652U;
        c.V1 += c.V0;
        c.V0 = a.ReadU32((c.S0 + 52U));
        // The slot index is kept at +100 and the record pointer at +124, and bit 0x800000 is set
        // in the flags word at +52.
        a.WriteU32((c.S0 + 100U), c.A0);
        c.A0 = 8388608U;
        a.WriteU32((c.S0 + 124U), c.V1);
        c.V0 |= c.A0;
        a.WriteU32((c.S0 + 52U), c.V0);
        c.V0 = 0x48U;
        a.WriteU8((c.V1 + 4U), (byte) c.V0);
        c.V0 = 0x40U;
        a.WriteU8((c.V1 + 5U), (byte) c.V0);
        c.V0 = 0xC0U;
        a.WriteU8((c.V1 + 6U), (byte) c.V0);
        c.V0 = 2149056512U;
        c.V0 += 4244U;
        c.A0 = a.ReadU16((c.S0 + 48U));
        c.A2 = 2147942400U;
        c.A2 = (uint)(short) a.ReadU16((c.A2 + 12430U));
        c.A3 = 2147942400U;
        c.A3 = (uint)(short) a.ReadU16((c.A3 + 12434U));
        // Table entries are 8 bytes wide. The entry's signed halfwords at 0 and 2, minus two
        // global halfwords, become the record's halfwords at 8 and 10, and its bytes at 4 and 6 go
        // to record bytes 12 and 13.
        c.A0 <<= 3;
        c.A0 += c.V0;
        c.V0 = (uint)(short) a.ReadU16((c.A0 + 0U));
        c.A1 = (uint)(short) a.ReadU16((c.A0 + 2U));
        c.V0 -= c.A2;
        c.A1 -= c.A3;
        a.WriteU16((c.V1 + 8U), (ushort) c.V0);
        a.WriteU16((c.V1 + 10U), (ushort) c.A1);
        c.V0 = a.ReadU8((c.A0 + 4U));
        a.WriteU8((c.V1 + 12U), (byte) c.V0);
        c.A0 = a.ReadU8((c.A0 + 6U));
        c.V0 = 0x9AU;
        a.WriteU16((c.V1 + 38U), (ushort) c.V0);
        c.V0 = 0x13U;
        a.WriteU16((c.V1 + 50U), (ushort) c.V0);
        a.WriteU8((c.V1 + 13U), (byte) c.A0);
        L_0x000445F0:
        c.RA = a.ReadU32((c.SP + 20U));
        c.S0 = a.ReadU32((c.SP + 16U));
        c.SP += 24U;
    }

    /// <summary>
    /// Step 0 sets fixed fields and a velocity of magnitude 0x28 along the angle from
    /// GetAngleBetweenEntitiesShifted_nz1, which is given this entity and a fixed global structure.
    /// Every later frame moves and animates the entity, and it destroys itself once
    /// AnimateEntity_nz1 returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpikesDust_nz1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        c.SP -= 24U;
        a.WriteU32((c.SP + 16U), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 20U), c.RA);
        c.V0 = a.ReadU16((c.S0 + 44U));
        if (c.V0 != 0U) goto L_0x000446B4;
        c.A0 = 2149056512U;
        c.A0 += 2880U;
        c.RA = 2149227848U;
        InitializeEntity_nz1(c, m);
        c.A0 = c.S0;
        c.A1 = 2147942400U;
        c.A1 += 13272U;
        c.V0 = 0xA0U;
        a.WriteU16((c.A0 + 36U), (ushort) c.V0);
        c.V0 = 8U;
        a.WriteU16((c.A0 + 84U), (ushort) c.V0);
        c.V0 = 1U;
        a.WriteU16((c.A0 + 86U), (ushort) c.V0);
        c.V0 = 33121U;
        a.WriteU16((c.A0 + 22U), (ushort) c.V0);
        c.RA = 2149227896U;
        GetAngleBetweenEntitiesShifted_nz1(c, m);
        c.V0 = c.V0 << 16;
        // The angle is sign-extended from 16 bits before SetEntityVelocityFromAngle_nz1 receives
        // it in A0.
        c.A0 = (uint)((int) c.V0 >> 16);
        c.A1 = 0x28U;
        c.RA = 2149227912U;
        SetEntityVelocityFromAngle_nz1(c, m);
        goto L_0x00044740;
        L_0x000446B4:
        c.RA = 2149227928U;
        MoveEntity_nz1(c, m);
        c.A0 = 2149056512U;
        c.A0 += 4352U;
        c.A1 = c.S0;
        c.RA = 2149227944U;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0U) goto L_0x00044740;
        c.A0 = c.S0;
        c.RA = 2149227960U;
        DestroyEntity_nz1(c, m);
        L_0x00044740:
        c.RA = a.ReadU32((c.SP + 20U));
        c.S0 = a.ReadU32((c.SP + 16U));
        c.SP += 24U;
    }

    /// <summary>
    /// Step 0 builds an initial velocity from flag bits in the halfword at +48, adds small random
    /// offsets, and returns without moving. Step 1 moves the entity, falls, probes for collision,
    /// and bounces on hits. It is destroyed after a floor bounce leaves vertical speed below
    /// 0x3000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpikesParts_nz1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        c.SP -= 64U;
        a.WriteU32((c.SP + 56U), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 60U), c.RA);
        c.V1 = a.ReadU16((c.S0 + 44U));
        c.V0 = 1U;
        if (c.V1 != 0U)
        {
            if (c.V1 != c.V0) goto L_0x00045340;
            goto L_0x0004520C;
        }
        c.A0 = 2149056512U;
        c.A0 += 2964U;
        c.RA = 2149228044U;
        InitializeEntity_nz1(c, m);
        c.V1 = a.ReadU8((c.S0 + 25U));
        c.V0 = 0xEU;
        a.WriteU16((c.S0 + 86U), (ushort) c.V0);
        c.V0 = 0xA0U;
        a.WriteU16((c.S0 + 36U), (ushort) c.V0);
        c.V0 = a.ReadU32((c.S0 + 52U));
        c.A0 = a.ReadU16((c.S0 + 48U));
        a.WriteU32((c.S0 + 8U), 0U);
        a.WriteU32((c.S0 + 12U), 0U);
        a.WriteU16((c.S0 + 30U), (ushort) 0U);
        a.WriteU16((c.S0 + 128U), (ushort) 0U);
        // Byte +25 gets bit 4 and the flags word at +52 gets its top two bits, while +8, +12, +30
        // and +128 start at zero.
        c.V1 |= 4U;
        a.WriteU8((c.S0 + 25U), (byte) c.V1);
        c.V1 = 0xC0000000U;
        c.V0 |= c.V1;
        // A0 is the high byte of the halfword at +48. Bit 1 gives +8 = 0x8000, and bit 2 gives +8
        // = -0x8000, overwriting the first if both are set.
        c.A0 >>= 8;
        a.WriteU32((c.S0 + 52U), c.V0);
        c.V0 = c.A0 & 1U;
        if (c.V0 == 0U) goto L_0x000450E8;
        c.V0 = 0x8000U;
        a.WriteU32((c.S0 + 8U), c.V0);
        c.V0 = a.ReadU16((c.S0 + 30U));
        c.V1 = a.ReadU16((c.S0 + 128U));
        c.V0 += 0x10U;
        c.V1 += 8U;
        a.WriteU16((c.S0 + 30U), (ushort) c.V0);
        a.WriteU16((c.S0 + 128U), (ushort) c.V1);
        L_0x000450E8:
        c.V0 = c.A0 & 2U;
        if (c.V0 == 0U) goto L_0x00045110;
        c.V0 = 0xFFFF8000U;
        a.WriteU32((c.S0 + 8U), c.V0);
        c.V0 = a.ReadU16((c.S0 + 30U));
        c.V1 = a.ReadU16((c.S0 + 128U));
        c.V0 -= 0x10U;
        c.V1 -= 8U;
        a.WriteU16((c.S0 + 30U), (ushort) c.V0);
        a.WriteU16((c.S0 + 128U), (ushort) c.V1);
        L_0x00045110:
        c.A1 = a.ReadU8((c.S0 + 48U));
        c.V0 = c.A1 & 2U;
        if (c.V0 == 0U) goto L_0x00045138;
        c.V1 = 0xFFFF0000U;
        c.V0 = a.ReadU32((c.S0 + 8U));
        c.V1 |= 0x4000U;
        c.V0 += c.V1;
        a.WriteU32((c.S0 + 8U), c.V0);
        c.V0 = a.ReadU16((c.S0 + 30U));
        c.V1 = a.ReadU16((c.S0 + 128U));
        c.V0 -= 0x400U;
        c.V1 += 0x40U;
        a.WriteU16((c.S0 + 30U), (ushort) c.V0);
        a.WriteU16((c.S0 + 128U), (ushort) c.V1);
        L_0x00045138:
        c.V0 = c.A1 & 1U;
        if (c.V0 == 0U) goto L_0x00045160;
        c.V1 = 0xC000U;
        c.V0 = a.ReadU32((c.S0 + 8U));
        c.V0 += c.V1;
        a.WriteU32((c.S0 + 8U), c.V0);
        c.V0 = a.ReadU16((c.S0 + 30U));
        c.V1 = a.ReadU16((c.S0 + 128U));
        c.V0 += 0x400U;
        c.V1 -= 0x40U;
        a.WriteU16((c.S0 + 30U), (ushort) c.V0);
        a.WriteU16((c.S0 + 128U), (ushort) c.V1);
        L_0x00045160:
        c.V0 = c.A1 & 4U;
        if (c.V0 == 0U) goto L_0x00045188;
        c.V0 = 0xC000U;
        c.V1 = a.ReadU32((c.S0 + 12U));
        c.A0 = a.ReadU16((c.S0 + 30U));
        c.V1 += c.V0;
        c.A0 -= 0x800U;
        a.WriteU32((c.S0 + 12U), c.V1);
        a.WriteU16((c.S0 + 30U), (ushort) c.A0);
        L_0x00045188:
        c.V0 = c.A1 & 8U;
        if (c.V0 == 0U) goto L_0x000451B0;
        c.V1 = 0xFFFD0000U;
        c.V0 = a.ReadU32((c.S0 + 12U));
        c.V1 |= 0x8000U;
        c.V0 += c.V1;
        a.WriteU32((c.S0 + 12U), c.V0);
        L_0x000451B0:
        c.RA = 2149228376U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        c.V0 &= 3U;
        c.V1 = a.ReadU32((c.S0 + 8U));
        // Jitter of (r&3)<<13 minus 0x3000 gives -0x3000, -0x1000, 0x1000 or 0x3000 to each
        // velocity word. The +128 jitter gives -24, -8, 8 or 24.
        c.V0 <<= 13;
        c.V1 -= 0x3000U;
        c.V1 += c.V0;
        a.WriteU32((c.S0 + 8U), c.V1);
        c.RA = 2149228404U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        c.V0 &= 3U;
        c.V1 = a.ReadU32((c.S0 + 12U));
        c.V0 <<= 13;
        c.V1 -= 0x3000U;
        c.V1 += c.V0;
        a.WriteU32((c.S0 + 12U), c.V1);
        c.RA = 2149228432U;
        Dispatcher.Call(c, m, 0x801AC6E0);
        c.V0 &= 3U;
        c.V1 = a.ReadU16((c.S0 + 128U));
        c.V0 <<= 4;
        c.V1 -= 0x18U;
        c.V1 += c.V0;
        a.WriteU16((c.S0 + 128U), (ushort) c.V1);
        goto L_0x00045340;
        L_0x0004520C:
        c.RA = 2149228468U;
        MoveEntity_nz1(c, m);
        c.A2 = c.SP + 16U;
        c.A0 = (uint)(short) a.ReadU16((c.S0 + 2U));
        c.V0 = a.ReadU32((c.S0 + 12U));
        c.V1 = a.ReadU16((c.S0 + 30U));
        c.A1 = a.ReadU16((c.S0 + 128U));
        // Each frame adds 0x2800 to +12 and the halfword at +128 to +30, then probes with x and y
        // and the buffer at SP+16.
        c.V0 += 0x2800U;
        c.V1 += c.A1;
        a.WriteU32((c.S0 + 12U), c.V0);
        a.WriteU16((c.S0 + 30U), (ushort) c.V1);
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32((c.V0 - 14404U));
        c.A1 = (uint)(short) a.ReadU16((c.S0 + 6U));
        c.A3 = 0U;
        c.RA = 2149228524U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32((c.SP + 16U));
        // A zero result word means no contact, and the entity survives untouched.
        if (c.V0 == 0U) goto L_0x00045340;
        c.V0 &= 1U;
        if (c.V0 == 0U) goto L_0x00045270;
        c.V0 = a.ReadU32((c.S0 + 12U));
        c.V0 = 0U - c.V0;
        // Adding the sign bit before the arithmetic shift halves toward zero. For example, 0x6000
        // becomes -0x3000. The halfword at +128 is multiplied by 4.
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V1 = (uint)(short) a.ReadU16((c.S0 + 128U));
        c.V0 = (uint) ((int) c.V0 >> 1);
        a.WriteU32((c.S0 + 12U), c.V0);
        c.V1 <<= 2;
        a.WriteU16((c.S0 + 128U), (ushort) c.V1);
        L_0x00045270:
        c.V0 = a.ReadU32((c.SP + 16U));
        // Bit 1 reverses the +8 word and is checked whether or not bit 0 was set.
        c.V0 &= 2U;
        if (c.V0 == 0U) goto L_0x00045284;
        c.V0 = a.ReadU32((c.S0 + 8U));
        c.V0 = 0U - c.V0;
        a.WriteU32((c.S0 + 8U), c.V0);
        L_0x00045284:
        c.V0 = a.ReadU32((c.S0 + 12U));
        if ((int) c.V0 >= 0) goto L_0x00045290;
        c.V0 = 0U - c.V0;
        L_0x00045290:
        c.V0 = ((int) c.V0 < 12288)?1U:0U;
        if (c.V0 == 0U) goto L_0x00045340;
        c.A0 = c.S0;
        c.RA = 2149228664U;
        DestroyEntity_nz1(c, m);
        L_0x00045340:
        c.RA = a.ReadU32((c.SP + 60U));
        c.S0 = a.ReadU32((c.SP + 56U));
        c.SP += 64U;
    }
}
