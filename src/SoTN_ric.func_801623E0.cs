/*
 * Runs per-frame update routines for an entity passed in A0 and kept in S0, each driven by a step
 * number in the entity's halfword at offset 44. In step 0, each routine calls a function pointer
 * read from 0x80040000-14408 with A0=4 and A1=1, and stores the sign-extended result at entity
 * offset 100. That result indexes 52-byte records starting at 0x80086FEC; the routine fills the
 * record and advances the step, or hands the entity to DestroyEntity_ric if the result is -1.
 * Later steps grow or shrink half-extents in the halfwords at offsets 124 and 126 (and 128 for the
 * lower edge in RicEntityMariaPowers), and every pass that does not destroy the entity ends by
 * writing four corner points around the entity into the record. Each routine saves S0 and RA (plus
 * S1 in RicEntityMariaPowers) in an emulated stack frame and restores them on every exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_ric
{
    /// <summary>
    /// Expanding effect: step 0 sets both half-extents to 32, step 1 adds 1 to each per call, and
    /// once the signed width at offset 124 reaches 45 (after 13 step-1 calls) the entity is
    /// destroyed instead of redrawn. Any step other than 0 or 1 only redraws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801623E0(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory; every access below goes
        // through rdram.
        var rdram = (PSMemory)m;
        // The words at 0x80070000+13272 and +13276 are copied into the entity's offsets 0 and 4 on
        // every call, before the step is examined, so the halfwords at offsets 2 and 6 that the
        // corner update reads come from these copies.
        c.V0 = 2147942400; // V0 = 0x80070000;
        c.V0 = rdram.ReadU32(c.V0 + 13272);
        // Reserves 24 bytes of emulated stack; S0 and RA are saved at SP+16 and SP+20 and restored
        // at L_801625E8, because the dispatched call and DestroyEntity_ric may overwrite them.
        c.SP = c.SP - 24;
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        rdram.WriteU32(c.SP + 20, c.RA);
        c.V1 = rdram.ReadU16(c.S0 + 44);
        rdram.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400; // V0 = 0x80070000;
        c.V0 = rdram.ReadU32(c.V0 + 13276);
        rdram.WriteU32(c.S0 + 4, c.V0);
        // Step 0 initialises and step 1 grows; any other value goes straight to the corner update.
        if (c.V1 == 0) goto L_80162410;
        c.V0 = 1;
        if (c.V1 != c.V0) goto L_80162524;
        goto L_801624B0;

    L_80162410:
        c.A0 = 4;
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2148934716; // RA = 0x8016243C;
        Dispatcher.Call(c, m, c.V0); // jalr RA, V0
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so a
        // 16-bit result of 0xFFFF becomes 0xFFFFFFFF and matches the -1 test below.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295; // 0xFFFFFFFF;
        rdram.WriteU32(c.S0 + 100, c.V0);
        // A result of -1 destroys the entity without writing anything into the record table.
        if (c.V0 == c.V1) goto L_8016250C;
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.V0 = 32;
        rdram.WriteU16(c.S0 + 126, (ushort)c.V0);
        rdram.WriteU16(c.S0 + 124, (ushort)c.V0);
        // Multiplies the index by 52: ((v*2+v)*4+v)*4 = 52v. For index 3 that gives 156, so the
        // record is at 0x80086FEC+156 = 0x80087088.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936; // V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        // Fills fixed byte and halfword fields of the record; offset 14 starts at 318 and is
        // rewritten on every corner update.
        c.V0 = 64;
        rdram.WriteU8(c.A1 + 36, (byte)c.V0);
        rdram.WriteU8(c.A1 + 12, (byte)c.V0);
        c.V0 = 192;
        rdram.WriteU8(c.A1 + 25, (byte)c.V0);
        rdram.WriteU8(c.A1 + 13, (byte)c.V0);
        c.V0 = 127;
        rdram.WriteU8(c.A1 + 48, (byte)c.V0);
        rdram.WriteU8(c.A1 + 24, (byte)c.V0);
        c.V0 = 255;
        rdram.WriteU8(c.A1 + 49, (byte)c.V0);
        rdram.WriteU8(c.A1 + 37, (byte)c.V0);
        c.V0 = 26;
        rdram.WriteU16(c.A1 + 26, (ushort)c.V0);
        c.V0 = 318;
        rdram.WriteU16(c.A1 + 14, (ushort)c.V0);
        // Record offset 38 gets the halfword at 0x80070000+13308 plus 8, and offset 50 is cleared.
        c.V0 = 2147942400; // V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 13308);
        rdram.WriteU16(c.A1 + 50, (ushort)0);
        c.V0 = c.V0 + 8;
        rdram.WriteU16(c.A1 + 38, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V1 = 75825152; // V1 = 0x04850000;
        rdram.WriteU32(c.S0 + 52, c.V1);
        // The step becomes 1 here, so growth starts on the next call; this call still falls
        // through to the corner update with extents of 32.
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_80162524;

    L_801624B0:
        c.V0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 124, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 126);
        c.V1 = (uint)(short)rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 1;
        // A width of 44 still continues, while 45 falls through to the destroy path; a wrapped
        // value such as 0xFFFF reads as -1 and also continues.
        c.V1 = ((int)c.V1 < 45) ? 1U : 0U;
        rdram.WriteU16(c.S0 + 126, (ushort)c.V0);
        if (c.V1 != 0) goto L_80162524;

    L_8016250C:
        c.A0 = c.S0;
        c.RA = 2148934940; // RA = 0x8016251C;
        DestroyEntity_ric(c, m);
        goto L_801625E8;

    L_80162524:
        c.A1 = 2148007936; // A1 = 0x80080000;
        c.A1 = c.A1 + 28652;
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.A0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = rdram.ReadU16(c.S0 + 2);
        c.A1 = c.V0 + c.A1;
        c.V1 = c.V1 - c.A0;
        rdram.WriteU16(c.A1 + 8, (ushort)c.V1);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.A1 + 10, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.A1 + 22, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.A1 + 32, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 34, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.A0 = rdram.ReadU16(c.S0 + 124);
        // Offset 14 becomes 318 plus the low bit of the halfword at 0x80040000-13928, so it
        // switches between 318 and 319 as that bit changes.
        c.V1 = 2147745792; // V1 = 0x80040000;
        c.V1 = rdram.ReadU16(c.V1 - 13928);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 & 1;
        rdram.WriteU16(c.A1 + 44, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.A0 = rdram.ReadU16(c.S0 + 126);
        c.V1 = c.V1 + 318;
        rdram.WriteU16(c.A1 + 14, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        rdram.WriteU16(c.A1 + 46, (ushort)c.V0);

    L_801625E8:
        c.RA = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Pulse effect with four steps. Step 0 sets both half-extents to 0; step 1 adds 8 per call
    /// until the width reaches 32; step 2 lasts one call; step 3 subtracts 8 per call and destroys
    /// the entity once the width drops below 5. Traced: step 1 draws widths 8, 16 and 24, then
    /// moves to step 2 at 32, and step 3 draws 24, 16 and 8 and destroys at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80162604(CpuContext c, IMemory m)
    {
        var rdram = (PSMemory)m;
        c.V0 = 2147942400; // V0 = 0x80070000;
        // Same copy of the two words at 0x80070000+13272 and +13276 into entity offsets 0 and 4 as
        // in func_801623E0, done before the step check.
        c.V0 = rdram.ReadU32(c.V0 + 13272);
        c.SP = c.SP - 24;
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        rdram.WriteU32(c.SP + 20, c.RA);
        c.V1 = rdram.ReadU16(c.S0 + 44);
        rdram.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400; // V0 = 0x80070000;
        c.V0 = rdram.ReadU32(c.V0 + 13276);
        rdram.WriteU32(c.S0 + 4, c.V0);
        c.V0 = 1;
        // Dispatches on the step at offset 44: 1 grows, 0 initialises, 2 only advances, 3 shrinks,
        // and other values just redraw.
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            goto L_80162744;
        }
        c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
        if (c.V0 != 0)
        {
            // A0 is set to 4 before the branch so that the call at L_80162670 receives it.
            c.A0 = 4;
            if (c.V1 == 0) goto L_80162670;
            goto L_8016279C;
        }
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = 3;
            goto L_80162770;
        }
        c.V0 = 3;
        if (c.V1 != c.V0) goto L_8016279C;
        goto L_80162780;

    L_80162670:
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2148935304; // RA = 0x80162688;
        Dispatcher.Call(c, m, c.V0); // jalr RA, V0
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295; // 0xFFFFFFFF;
        rdram.WriteU32(c.S0 + 100, c.V0);
        if (c.V0 == c.V1) goto L_80162788;
        c.V1 = rdram.ReadU32(c.S0 + 100);
        // Both half-extents start at 0, so the first corner update collapses all four corners onto
        // the entity's point.
        rdram.WriteU16(c.S0 + 126, (ushort)0);
        rdram.WriteU16(c.S0 + 124, (ushort)0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936; // V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = 192;
        rdram.WriteU8(c.A1 + 25, (byte)c.V0);
        rdram.WriteU8(c.A1 + 13, (byte)c.V0);
        c.V0 = 63;
        rdram.WriteU8(c.A1 + 48, (byte)c.V0);
        rdram.WriteU8(c.A1 + 24, (byte)c.V0);
        c.V0 = 255;
        rdram.WriteU8(c.A1 + 49, (byte)c.V0);
        rdram.WriteU8(c.A1 + 37, (byte)c.V0);
        c.V0 = 26;
        rdram.WriteU16(c.A1 + 26, (ushort)c.V0);
        // Record offset 14 is fixed at 354 here, and this routine's corner update never rewrites
        // it, unlike func_801623E0.
        c.V0 = 354;
        rdram.WriteU8(c.A1 + 36, (byte)0);
        rdram.WriteU8(c.A1 + 12, (byte)0);
        rdram.WriteU16(c.A1 + 14, (ushort)c.V0);
        c.V0 = 2147942400; // V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 13308);
        rdram.WriteU16(c.A1 + 50, (ushort)0);
        // Record offset 38 gets the halfword at 0x80070000+13308 minus 4.
        c.V0 = c.V0 - 4;
        rdram.WriteU16(c.A1 + 38, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V1 = 75825152; // V1 = 0x04850000;
        rdram.WriteU32(c.S0 + 52, c.V1);
        // Jumps into the shared increment with V0 holding the current step, so step 0 becomes 1.
        goto L_80162774;

    L_80162744:
        c.V0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 8;
        rdram.WriteU16(c.S0 + 124, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 126);
        c.V1 = (uint)(short)rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 8;
        c.V1 = ((int)c.V1 < 32) ? 1U : 0U;
        rdram.WriteU16(c.S0 + 126, (ushort)c.V0);
        if (c.V1 != 0) goto L_8016279C;

    L_80162770:
        c.V0 = rdram.ReadU16(c.S0 + 44);
    L_80162774:
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_8016279C;

    L_80162780:
        c.V0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - 8;
        rdram.WriteU16(c.S0 + 124, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 126);
        c.V1 = (uint)(short)rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - 8;
        c.V1 = ((int)c.V1 < 5) ? 1U : 0U;
        rdram.WriteU16(c.S0 + 126, (ushort)c.V0);
        if (c.V1 == 0) goto L_8016279C;

    L_80162788:
        c.A0 = c.S0;
        c.RA = 2148935572; // RA = 0x80162794;
        DestroyEntity_ric(c, m);
        goto L_80162860;

    L_8016279C:
        c.A1 = 2148007936; // A1 = 0x80080000;
        c.A1 = c.A1 + 28652;
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.A0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = rdram.ReadU16(c.S0 + 2);
        c.A1 = c.V0 + c.A1;
        c.V1 = c.V1 - c.A0;
        rdram.WriteU16(c.A1 + 8, (ushort)c.V1);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.A1 + 10, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.A1 + 22, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.A1 + 32, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 34, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 44, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 46, (ushort)c.V0);

    L_80162860:
        c.RA = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Moves an entity by a velocity chosen through the halfword at entity offset 48 (kept in S1).
    /// Step 0 sets up the entity and its record; step 1 moves it for 12 calls; step 2 writes a
    /// falling counter*16 value into offsets 26 and 28 over 16 calls. Step 3 moves it only
    /// vertically by a new negative velocity while the width narrows and the lower edge extends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityMariaPowers(CpuContext c, IMemory m)
    {
        var rdram = (PSMemory)m;
        // Uses a 40-byte frame: S0 at SP+24, S1 at SP+28 and RA at SP+32, all restored at
        // L_80162C7C.
        c.SP = c.SP - 40;
        rdram.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A0;
        c.V0 = 1;
        rdram.WriteU32(c.SP + 32, c.RA);
        rdram.WriteU32(c.SP + 28, c.S1);
        c.V1 = rdram.ReadU16(c.S0 + 44);
        // S1 keeps the halfword at offset 48 for the whole call; it selects table entries in step
        // 0 and enables the end test in step 3 when it equals 3.
        c.S1 = rdram.ReadU16(c.S0 + 48);
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            goto L_80162A10;
        }
        c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.A0 = 4;
            if (c.V1 == 0) goto L_801628C8;
            goto L_80162BA4;
        }
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = 3;
            goto L_80162AA8;
        }
        c.V0 = 3;
        if (c.V1 != c.V0) goto L_80162BA4;
        goto L_80162B00;

    L_801628C8:
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2148935904; // RA = 0x801628E0;
        Dispatcher.Call(c, m, c.V0); // jalr RA, V0
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295; // 0xFFFFFFFF;
        rdram.WriteU32(c.S0 + 100, c.V0);
        if (c.V0 == c.V1) goto L_80162B90;
        // Sets entity fields from S1: offset 22 gets S1+329 and offset 86 gets S1+25, offset 84
        // gets the low halfword of the constant, and offset 36 gets the halfword at
        // 0x80070000+13308 minus 12.
        c.V0 = 102;
        c.A3 = 2147942400; // A3 = 0x80070000;
        c.A3 = c.A3 + 13308;
        rdram.WriteU16(c.S0 + 90, (ushort)c.V0);
        c.V1 = rdram.ReadU16(c.A3);
        c.V0 = c.S1 + 329;
        rdram.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 4294934547;
        rdram.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = c.S1 + 25;
        // A1 is S1 sign-extended and A2 is A1 times 4. For S1=2, A2=8, so the words come from
        // 0x80150000+20156 and +20172 and the halfword from +20144 (S1*2=4).
        c.A1 = c.S1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.A1 << 2;
        rdram.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V1 = c.V1 - 12;
        rdram.WriteU16(c.S0 + 36, (ushort)c.V1);
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.At = 2148859904; // At = 0x80150000;
        c.At = c.At + c.A2;
        c.A0 = rdram.ReadU32(c.At + 20148);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936; // V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.T0 = c.V0 + c.V1;
        // The two words read with stride 4 go to entity offsets 8 and 12, which step 1 adds to the
        // words at offsets 0 and 4 on each call.
        rdram.WriteU32(c.S0 + 8, c.A0);
        c.At = 2148859904; // At = 0x80150000;
        c.At = c.At + c.A2;
        c.V0 = rdram.ReadU32(c.At + 20164);
        // All three extents at 124, 126 and 128 start at 8, and V1 still holds 8 when it is stored
        // to record offset 50 below.
        c.V1 = 8;
        rdram.WriteU16(c.S0 + 128, (ushort)c.V1);
        rdram.WriteU16(c.S0 + 126, (ushort)c.V1);
        rdram.WriteU16(c.S0 + 124, (ushort)c.V1);
        rdram.WriteU32(c.S0 + 12, c.V0);
        c.V0 = 31;
        rdram.WriteU8(c.T0 + 49, (byte)c.V0);
        rdram.WriteU8(c.T0 + 48, (byte)c.V0);
        rdram.WriteU8(c.T0 + 37, (byte)c.V0);
        rdram.WriteU8(c.T0 + 24, (byte)c.V0);
        c.V0 = 26;
        rdram.WriteU16(c.T0 + 26, (ushort)c.V0);
        c.V0 = c.A1 << 1;
        rdram.WriteU8(c.T0 + 36, (byte)0);
        rdram.WriteU8(c.T0 + 25, (byte)0);
        rdram.WriteU8(c.T0 + 13, (byte)0);
        rdram.WriteU8(c.T0 + 12, (byte)0);
        c.At = 2148859904; // At = 0x80150000;
        c.At = c.At + c.V0;
        c.V0 = rdram.ReadU16(c.At + 20140);
        rdram.WriteU16(c.T0 + 14, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.A3);
        rdram.WriteU16(c.T0 + 50, (ushort)c.V1);
        c.V0 = c.V0 - 16;
        rdram.WriteU16(c.T0 + 38, (ushort)c.V0);
        // Entity offset 52 gets 8454144, except when S1 is 3, where the else branch replaces it
        // with 0x04810000; the other branch only loads V0.
        c.V0 = 8454144;
        rdram.WriteU32(c.S0 + 52, c.V0);
        c.V0 = 3;
        if (c.A1 != c.V0)
        {
            c.V0 = 75563008; // V0 = 0x04810000;
        }
        else
        {
            c.V0 = 75563008; // V0 = 0x04810000;
            rdram.WriteU32(c.S0 + 52, c.V0);
        }
        // Calls the function whose address is at 0x80040000-14372 with A0=2177; its result is not
        // used.
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 14372);
        c.A0 = 2177;
        c.RA = 2148936200; // RA = 0x80162A08;
        Dispatcher.Call(c, m, c.V0); // jalr RA, V0
        c.V0 = rdram.ReadU16(c.S0 + 44);
        // The counter at offset 130 starts at 12 for step 1, and the step advances to 1 through
        // L_80162AF0.
        c.V1 = 12;
        rdram.WriteU16(c.S0 + 130, (ushort)c.V1);
        goto L_80162AF0;

    L_80162A10:
        c.V0 = rdram.ReadU32(c.S0);
        c.V1 = rdram.ReadU32(c.S0 + 8);
        c.A0 = rdram.ReadU32(c.S0 + 12);
        c.V0 = c.V0 + c.V1;
        c.V1 = rdram.ReadU32(c.S0 + 4);
        rdram.WriteU32(c.S0, c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 130);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 - 1;
        rdram.WriteU16(c.S0 + 130, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        rdram.WriteU32(c.S0 + 4, c.V1);
        if (c.V0 != 0) goto L_80162BA4;
        // When the counter expires, the byte at offset 25 becomes 3, offsets 26 and 28 become 256,
        // the counter restarts at 16 and the step becomes 2.
        c.V0 = 3;
        rdram.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 256;
        rdram.WriteU16(c.S0 + 28, (ushort)c.V0);
        rdram.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 16;
        rdram.WriteU16(c.S0 + 130, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // 0x80080000+28702 is the table base 0x80086FEC plus 50, so this sets offset 50 of the
        // entity's record to 49, replacing the 8 written in step 0.
        c.V1 = 49;
        c.At = 2148007936; // At = 0x80080000;
        c.At = c.At + c.V0;
        rdram.WriteU16(c.At + 28702, (ushort)c.V1);
        goto L_80162BA4;

    L_80162AA8:
        c.V0 = (uint)(short)rdram.ReadU16(c.S0 + 130);
        c.V1 = rdram.ReadU16(c.S0 + 130);
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - 1;
        rdram.WriteU16(c.S0 + 130, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        rdram.WriteU16(c.S0 + 28, (ushort)c.V0);
        rdram.WriteU16(c.S0 + 26, (ushort)c.V0);
        if (c.V1 != 0) goto L_80162BA4;
        // When the counter hits 0, offset 86 is cleared, the pointer at 0x80040000-14372 is called
        // with A0=1693, and offset 12 becomes 0xFFF70000, a negative value, before the step moves
        // to 3.
        rdram.WriteU16(c.S0 + 86, (ushort)0);
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 14372);
        c.A0 = 1693;
        c.RA = 2148936416; // RA = 0x80162AE0;
        Dispatcher.Call(c, m, c.V0); // jalr RA, V0
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V1 = 4294377472; // 0xFFF70000
        rdram.WriteU32(c.S0 + 12, c.V1);

    L_80162AF0:
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_80162BA4;

    L_80162B00:
        c.V0 = rdram.ReadU32(c.S0 + 4);
        c.V1 = rdram.ReadU32(c.S0 + 12);
        c.A0 = (uint)(short)rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.A0;
        rdram.WriteU32(c.S0 + 4, c.V0);
        // The width at offset 124 shrinks by one only while it is positive and the low bit of the
        // word at 0x80040000-13928 is 0. The height at offset 126 grows under the same bit
        // condition, even once the width is 0.
        if ((int)c.A0 <= 0) goto L_80162B40;
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 - 1;
            goto L_80162B60;
        }
        c.V0 = c.V1 - 1;
        rdram.WriteU16(c.S0 + 124, (ushort)c.V0);

    L_80162B40:
        c.V0 = 2147745792; // V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) goto L_80162B60;
        c.V0 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 126, (ushort)c.V0);

    L_80162B60:
        c.V0 = rdram.ReadU16(c.S0 + 128);
        c.V1 = 3;
        c.V0 = c.V0 + 2;
        rdram.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Step 3 can end only when S1 is 3: once the signed halfword at offset 6 drops below -32,
        // 8 is written to the halfword at 0x80150000+17836 and the entity is destroyed. For other
        // S1 values, step 3 keeps redrawing.
        if (c.V0 != c.V1) goto L_80162BA4;
        c.V0 = (uint)(short)rdram.ReadU16(c.S0 + 6);
        c.V0 = ((int)c.V0 < -32) ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V0 = 8;
            goto L_80162BA4;
        }
        c.V0 = 8;
        c.At = 2148859904; // At = 0x80150000;
        rdram.WriteU16(c.At + 17836, (ushort)c.V0);

    L_80162B90:
        c.A0 = c.S0;
        c.RA = 2148936604; // RA = 0x80162B9C;
        DestroyEntity_ric(c, m);
        goto L_80162C7C;

    L_80162BA4:
        c.A1 = 2148007936; // A1 = 0x80080000;
        c.A1 = c.A1 + 28652;
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.A0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = rdram.ReadU16(c.S0 + 2);
        c.T0 = c.V0 + c.A1;
        c.V1 = c.V1 - c.A0;
        rdram.WriteU16(c.T0 + 8, (ushort)c.V1);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.T0 + 10, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.T0 + 20, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 126);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.T0 + 22, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - c.V1;
        rdram.WriteU16(c.T0 + 32, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 128);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.T0 + 34, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 2);
        c.V1 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.T0 + 44, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 6);
        c.V1 = rdram.ReadU16(c.S0 + 128);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.T0 + 46, (ushort)c.V0);

    L_80162C7C:
        c.RA = rdram.ReadU32(c.SP + 32);
        c.S1 = rdram.ReadU32(c.SP + 28);
        c.S0 = rdram.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Has an empty body, so calling it changes neither the CPU context nor memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityNotImplemented4(CpuContext c, IMemory m)
    {
    }
}
}
