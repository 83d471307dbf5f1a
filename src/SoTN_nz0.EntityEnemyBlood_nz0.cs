/*
 * Per-frame entity routines and a text helper that share a pool of 52-byte records, found by
 * scaling an index from a fixed global base. Each routine takes an entity or string pointer in A0,
 * builds and restores its own stack frame for the callee-saved registers, and calls out through
 * function pointers read from fixed addresses. The blood routine uses twelve consecutive records
 * from a returned index on its first call. On later calls it integrates their motion each frame
 * until its countdown destroys the entity. The foreground routine copies one 20-byte table entry
 * into a fresh entity and animates it on every call, while the text routine packs a string into a
 * stack buffer and fills a linked chain of records from it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;


namespace Recompiled;
public static partial class SoTN_nz0
{
    /// <summary>
    /// Drives the entity at A0 by the halfword at +44: 0 sets up twelve records, 1 counts down and
    /// updates them, and any other value returns at once. S1 holds the entity for the whole call,
    /// and every exit reloads the saved registers at _L0075.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] 
    public static void EntityEnemyBlood_nz0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)(object)m;
        // Reserves a 40-byte frame; RA and S0–S4 go to +16..+36 and are reloaded from the same
        // slots before SP is restored.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 36u, c.RA);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
            goto _wfl000F;
        }
        c.V0 = 1u;
        if (c.V1 != c.V0)
        {
            goto _L0075;
        }
        goto _L005B;

        _wfl000F:
        c.A0 = 17u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14368u);
        c.A1 = 12u;
        c.RA = 2149330580u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.S2 == c.V0)
        {
            goto _L0073;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3028u;
        c.S3 = 768u;
        c.RA = 2149330616u;
        InitializeEntity_nz0(c, m);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28702u;
        // Index times 52: 3x, then 12x, then 13x, and the final shift gives 52x, so index 2 lands
        // 104 bytes past the base. This base is 18 higher than the one the update loop uses, so
        // S0-42 here is A2-24 there.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        // The index is kept at +100 so the step-1 path can find the same records again.
        mem.WriteU32(c.S1 + 100u, c.S2);
        // S2 counts the twelve records. S3 starts at 768 and drops by 64 each pass, reaching 64 on
        // the last one. S4, read next from +48, chooses between the two branches below and the
        // signs stored at +8 and +128.
        c.S2 = 12u;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.S4 = mem.ReadU16(c.S1 + 48u);
        // Sets +60 to 1, which enables the block after _L0090, and +124 to 48, the number of
        // step-1 calls before destruction. It also ORs bit 8388608 into the word at +52.
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.V0 = 48u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 192u;
        mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        mem.WriteU16(c.S1 + 84u, (ushort)0u);
        mem.WriteU8(c.S1 + 70u, (byte)0u);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);

    _L0024: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.RA = 2149330724u;
        // A random value masked to 0..7, minus 5, gives an offset of -5..2. That offset is added
        // to the entity's halfword at +2 to make the record's first coordinate, and the same is
        // done with +6 for the second.
        Random_nz0(c, m);
        c.V0 = c.V0 & 7u;
        c.V1 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 - 5u;
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S0 - 42u, (ushort)c.V1);
        c.RA = 2149330748u;
        Random_nz0(c, m);
        c.V1 = 4u;
        c.V0 = c.V0 & 7u;
        c.A0 = mem.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 - 5u;
        // Zeroes the two 32-bit accumulators the update loop adds velocity to, and sets both bytes
        // at S0-38 and S0-37 to 4; the update loop counts the first of them down.
        mem.WriteU32(c.S0 - 34u, 0u);
        mem.WriteU32(c.S0 - 30u, 0u);
        mem.WriteU8(c.S0 - 38u, (byte)c.V1);
        mem.WriteU8(c.S0 - 37u, (byte)c.V1);
        c.A0 = c.A0 + c.V0;
        // With S4 zero, the first argument is 2880 - S3 (2112 on the first pass, 2816 on the
        // last). Otherwise it is S3 + 3264 (4032 down to 3328). The Random_nz0 call made in either
        // branch feeds A1 at _L0035.
        if (c.S4 == 0u)
        {
            mem.WriteU16(c.S0 - 40u, (ushort)c.A0);
            goto _L0032;
        }
        mem.WriteU16(c.S0 - 40u, (ushort)c.A0);
        c.RA = 2149330800u;
        Random_nz0(c, m);
        c.A0 = c.S3 + 3264u;
        goto _L0035;

    _L0032: ;
        c.RA = 2149330816u;
        Random_nz0(c, m);
        c.A0 = 2880u;
        c.A0 = c.A0 - c.S3;

    _L0035: ;
        // A1 = (random & 15) * 16 + 384, a value from 384 to 624 in steps of 16.
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 4;
        c.A1 = c.V0 + 384u;
        c.RA = 2149330840u;
        UnkEntityFunc0_nz0(c, m);
        // The words at +8 and +12 are read after UnkEntityFunc0_nz0 returns and copied into the
        // record's velocity slots at S0-26 and S0-22.
        c.V0 = mem.ReadU32(c.S1 + 8u);
        mem.WriteU32(c.S0 - 26u, c.V0);
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.A0 = mem.ReadU32(c.S0 - 26u);
        // Adding 63 before the arithmetic shift makes the division by 64 round toward zero for
        // negatives: -100 becomes -37 >> 6 = -1 rather than -2. The negated quotient is stored at
        // S0-10.
        if ((int)c.A0 >= 0L)
        {
            mem.WriteU32(c.S0 - 22u, c.V0);
            goto _L0046;
        }
        mem.WriteU32(c.S0 - 22u, c.V0);
        c.A0 = c.A0 + 63u;

    _L0046: ;
        // Signed division of the +12 copy by 48. The multiplier 715784192|43691 is about 2^32/6,
        // so HI holds roughly x/6, and the shift by 3 gives x/48. Subtracting x >> 31 (-1 for
        // negatives) rounds toward zero. For x = 4800, HI is 800, and the stored value is 3072 -
        // 100 = 2972.
        c.V0 = 715784192u;
        c.V1 = mem.ReadU32(c.S0 - 22u);
        c.V0 = c.V0 | 43691u;
        long l = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)l;
        c.HI = (uint)(l >> 32);
        // S3 and S2 are stepped mid-loop; the argument computed above already used the
        // pre-decrement S3.
        c.S3 = c.S3 - 64u;
        c.S2 = c.S2 - 1u;
        c.V0 = (uint)((int)c.A0 >> 6);
        c.V0 = 0u - c.V0;
        c.V1 = (uint)((int)c.V1 >> 31);
        mem.WriteU32(c.S0 - 10u, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 - c.V1;
        c.V0 = 0u - c.V0;
        c.V0 = c.V0 + 3072u;
        mem.WriteU32(c.S0 - 6u, c.V0);
        c.RA = 2149330944u;
        Random_nz0(c, m);
        // Random 0..7 plus 7 gives 7..14, written both to the countdown at S0-18 and to its reload
        // value at S0-16.
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 + 7u;
        mem.WriteU16(c.S0 - 16u, (ushort)c.V0);
        mem.WriteU16(c.S0 - 18u, (ushort)c.V0);
        c.V0 = 128u;
        mem.WriteU8(c.S0 - 46u, (byte)c.V0);
        c.V0 = 16u;
        mem.WriteU8(c.S0 - 44u, (byte)c.V0);
        mem.WriteU8(c.S0 - 45u, (byte)0u);
        c.V1 = mem.ReadU16(c.S1 + 36u);
        c.V0 = 2u;
        mem.WriteU16(c.S0, (ushort)c.V0);
        // After the twelfth record S2 is zero; otherwise S0 moves to the next 52-byte record and
        // the loop repeats.
        if (c.S2 == 0u)
        {
            mem.WriteU16(c.S0 - 12u, (ushort)c.V1);
            goto _L0050;
        }
        mem.WriteU16(c.S0 - 12u, (ushort)c.V1);
        c.S0 = c.S0 + 52u;
        goto _L0024;

    _L0050: ;
        // With S4 zero, +8 gets 4294836224|49152 (-81920 as signed) and +128 gets 512. Otherwise
        // +8 is 81920 and +128 is -512. The step-1 path adds +128 to +8, so +8 moves 512 toward
        // zero on each call that runs it.
        if (c.S4 == 0u)
        {
            c.V0 = 65536u;
            goto _L0067;
        }
        c.V0 = 65536u;
        c.V0 = c.V0 | 16384u;
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 4294966784u;
        goto _L006A;

    _L0067: ;
        c.V0 = 4294836224u;
        c.V0 = c.V0 | 49152u;
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 512u;

    _L006A: ;
        mem.WriteU32(c.S1 + 128u, c.V0);
        // Init returns without changing +44 here; the step-1 path is taken only once that halfword
        // reads 1.
        mem.WriteU32(c.S1 + 12u, 0u);
        goto _L0075;

    _L005B: ;
        // Step 1: +124 counts down from 48; when its low 16 bits reach zero the entity is
        // destroyed instead of updated.
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != 0u)
        {
            goto _L0090;
        }

    _L0073: ;
        c.A0 = c.S1;
        c.RA = 2149331096u;
        DestroyEntity_nz0(c, m);

    _L0075: ;
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;

    _L0090: ;
        // With +60 clear, only the record update at _L0132 runs.
        c.V0 = mem.ReadU16(c.S1 + 60u);
        if (c.V0 == 0u)
        {
            c.V1 = 33554432u;
            goto _L0132;
        }
        c.V1 = 33554432u;
        // Movement happens only when bit 33554432 is set in the global word at 2147942400+12076.
        // With it clear, +60 is cleared at _wfl0016 and this block is skipped from then on.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12076u);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u)
        {
            goto _wfl0015;
        }
        c.A0 = c.S1;
        goto _wfl0016;

        _wfl0015:
        c.A0 = c.S1;
        // S0 becomes the absolute 16-bit change of the halfword at +2 across MoveEntity_nz0,
        // tested on the difference shifted into the top half. 100 to 97 gives 3, and 97 to 100
        // gives -3, which is negated to 3.
        c.V0 = mem.ReadU32(c.S1 + 8u);
        c.V1 = mem.ReadU32(c.S1 + 128u);
        c.S0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149331168u;
        MoveEntity_nz0(c, m);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = c.S0 - c.V0;
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0L)
        {
            c.S0 = c.V1;
            goto _L00B8;
        }
        c.S0 = c.V1;
        c.S0 = 0u - c.V1;

    _L00B8: ;
        // While +124 is 17 or more, the change accumulates in +126. Byte +70 gets half of it and
        // byte +71 a quarter plus 8: +126 = 40 gives 20 and 18. Once +124 drops below 17, +60 is
        // cleared.
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 < 17u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto _L00EB;
        }
        mem.WriteU16(c.S1 + 60u, (ushort)0u);

    _L00C0: ;
        // Runs only when byte +72 is nonzero, and that path always ends by clearing +60, so for
        // one entity it executes at most once.
        c.V0 = mem.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            goto _L0132;
        }
        // The global halfword at 2147942400+12150 works as a latch. The first caller sets it to 1,
        // writes 8 to +12152, and calls the function pointer at 2147745792-14236 with 60 and 4,
        // doubling +12152 to 16 when that call returns nonzero. The counter at +12080 is
        // incremented either way.
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 12150u;
        c.V0 = mem.ReadU16(c.V1);
        if (c.V0 != 0u)
        {
            c.A0 = 60u;
            goto _wfl001C;
        }
        c.A0 = 60u;
        c.V0 = 1u;
        mem.WriteU16(c.V1, (ushort)c.V0);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14236u);
        c.V0 = 8u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 12152u, (ushort)c.V0);
        c.A1 = 4u;
        c.RA = 2149331344u;
        Dispatcher.Call(c, m, c.V1);
        if (c.V0 == 0u)
        {
            goto _wfl002E;
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12152u);
        c.V0 = c.V0 << 1;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 12152u, (ushort)c.V0);

        _wfl002E:

        _wfl001C:
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 12080u;
        c.V0 = mem.ReadU32(c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU32(c.V1, c.V0);

        _wfl0016:
        mem.WriteU16(c.S1 + 60u, (ushort)0u);
        goto _L0132;

    _L00EB: ;
        c.V0 = mem.ReadU16(c.S1 + 126u);
        c.V0 = c.S0 + c.V0;
        mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 126u);
        c.V1 = mem.ReadU16(c.S1 + 126u);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 >> 2;
        c.V1 = c.V1 + 8u;
        mem.WriteU8(c.S1 + 70u, (byte)c.V0);
        mem.WriteU8(c.S1 + 71u, (byte)c.V1);
        goto _L00C0;

    _L0132: ;
        // A2 is rebuilt from the index at +100 with the same 52-byte stride but a base 18 lower
        // than at init. So A2+0 is the countdown written at S0-18, and A2-24 the coordinate
        // written at S0-42.
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28684u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.S2 = 12u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;

    _L014D: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // The coordinates are copied into the halfwords at A2-14 and A2-10, which overlap the
        // accumulators at A2-16 and A2-12. The velocities at A2-8 and A2-4 gain the values at A2+8
        // and A2+12 and are then added to the accumulators. The same overlapped halfwords are read
        // back as the new coordinates.
        c.V0 = mem.ReadU16(c.A2 - 24u);
        c.V1 = mem.ReadU16(c.A2 - 22u);
        c.A0 = mem.ReadU32(c.A2 + 8u);
        c.A1 = mem.ReadU32(c.A2 + 12u);
        mem.WriteU16(c.A2 - 14u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.A2 - 8u);
        mem.WriteU16(c.A2 - 10u, (ushort)c.V1);
        c.V1 = mem.ReadU32(c.A2 - 4u);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.A2 - 8u, c.V0);
        c.V0 = mem.ReadU32(c.A2 - 16u);
        c.A0 = mem.ReadU32(c.A2 - 8u);
        c.V1 = c.V1 + c.A1;
        mem.WriteU32(c.A2 - 4u, c.V1);
        c.V1 = mem.ReadU32(c.A2 - 12u);
        c.A1 = mem.ReadU32(c.A2 - 4u);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.A2 - 16u, c.V0);
        c.A0 = mem.ReadU16(c.A2 - 14u);
        c.V0 = mem.ReadU16(c.A2 + 0u);
        c.V1 = c.V1 + c.A1;
        mem.WriteU32(c.A2 - 12u, c.V1);
        c.V1 = mem.ReadU16(c.A2 - 10u);
        // When the countdown's low 16 bits hit zero and byte A2-20 is nonzero, that byte and A2-19
        // drop by one, and both coordinates gain 1 whenever A2-20 lands on an even value; the
        // countdown then reloads from A2+2. From 4, A2-20 steps 3, 2, 1, 0, giving two bumps; at
        // zero the reload is skipped.
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.A2 + 0u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        mem.WriteU16(c.A2 - 24u, (ushort)c.A0);
        if (c.V0 != 0u)
        {
            mem.WriteU16(c.A2 - 22u, (ushort)c.V1);
            goto _L01F5;
        }
        mem.WriteU16(c.A2 - 22u, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.A2 - 20u);
        if (c.V0 == 0u)
        {
            goto _L01F5;
        }
        c.V0 = mem.ReadU8(c.A2 - 19u);
        c.V1 = mem.ReadU8(c.A2 - 20u);
        c.V0 = c.V0 - 1u;
        c.V1 = c.V1 + 255u;
        mem.WriteU8(c.A2 - 20u, (byte)c.V1);
        c.V1 = c.V1 & 1u;
        if (c.V1 != 0u)
        {
            mem.WriteU8(c.A2 - 19u, (byte)c.V0);
            goto _L01EF;
        }
        mem.WriteU8(c.A2 - 19u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.A2 - 24u);
        c.V1 = mem.ReadU16(c.A2 - 22u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 + 1u;
        mem.WriteU16(c.A2 - 24u, (ushort)c.V0);
        mem.WriteU16(c.A2 - 22u, (ushort)c.V1);

    _L01EF: ;
        c.V0 = mem.ReadU16(c.A2 + 2u);
        mem.WriteU16(c.A2 + 0u, (ushort)c.V0);

    _L01F5: ;
        // Twelve passes, matching the count requested at init.
        c.S2 = c.S2 - 1u;
        if (c.S2 == 0u)
        {
            goto _L0210;
        }
        c.A2 = c.A2 + 52u;
        goto _L014D;

    _L0210: ;
        c.A2 = c.A2 + 52u;
        goto _L0075;
    }

    /// <summary>
    /// Initializes the entity at A0 on its first call, while +44 is zero, from a 20-byte entry
    /// chosen by the halfword at +48. It then animates the entity on every call with the pointer in
    /// that entry's word at +16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] 
    public static void EntityRoomForeground_nz0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)(object)m;
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.A0 = mem.ReadU16(c.S0 + 44u);
        // Entry address = 2149056512 + 8212 + 20 * index, so index 3 sits 60 bytes past the base.
        // S1 keeps the entry for both the init branch and the AnimateEntity_nz0 call.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 8212u;
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
            goto _L00FB;
        }
        c.S1 = c.V0 + c.V1;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3100u;
        c.RA = 2149331764u;
        InitializeEntity_nz0(c, m);
        // Entry halfwords +0, +2, +4 and +6 go to entity +84, +36, +90 and +22, and entry bytes +8
        // and +10 go to +25 and +24. The entry word at +12 replaces entity +52 only when nonzero;
        // zero keeps what InitializeEntity_nz0 left.
        c.V0 = mem.ReadU16(c.S1 + 0u);
        mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 4u);
        mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 8u);
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 10u);
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 12u);
        if (c.V0 == 0u)
        {
            goto _L00C7;
        }
        mem.WriteU32(c.S0 + 52u, c.V0);

    _L00C7: ;
        // Indices 5 and above also get 2048 at +30 and bit 4 in byte +25, applied after the copy
        // so the bit survives.
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 < 5u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V1 = 2048u;
            goto _L00FB;
        }
        c.V1 = 2048u;
        c.V0 = mem.ReadU8(c.S0 + 25u);
        mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
        c.V0 = c.V0 | 4u;
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);

    _L00FB: ;
        // Runs on every call: A0 is the entry's word at +16 and A1 the entity.
        c.A0 = mem.ReadU32(c.S1 + 16u);
        c.A1 = c.S0;
        c.RA = 2149331904u;
        AnimateEntity_nz0(c, m);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// Turns the byte string at A0 into a chain of linked 52-byte records: four fixed records
    /// followed by one per nonzero character. The low byte of A1 selects which bytes get 175 or 95,
    /// and whether the text starts at 7 or ends at 212.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] 
    public static void BottomCornerText_nz0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)(object)m;
        // 96-byte frame: the character buffer occupies SP+16..SP+79, below the saved S0, S1 and RA
        // at +80, +84 and +88.
        c.SP = c.SP - 96u;
        mem.WriteU32(c.SP + 84u, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        mem.WriteU32(c.SP + 80u, c.S0);
        c.S0 = 0u;
        c.T5 = 0u;
        // Clears 64 bytes: each store happens before V0 is decremented, so V0 values 63 through 0
        // each write one byte.
        c.V0 = 63u;
        mem.WriteU32(c.SP + 88u, c.RA);

    _L0023: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        mem.WriteU8(c.A1 + 0u, (byte)0u);
        c.V0 = c.V0 - 1u;
        if ((int)c.V0 < 0L)
        {
            goto _L0045;
        }
        c.A1 = c.A1 + 1u;
        goto _L0023;

    _L0045: ;
        c.A1 = c.A1 + 1u;
        c.A1 = c.SP + 16u;
        c.V0 = 255u;

    _L0048: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // 255 followed by 0 ends the string; 255 followed by any other byte is dropped and that
        // next byte copied instead. A copied zero adds 4 to the width in S0; any other byte adds 8
        // and is counted in T5. Bytes 65, 0, 66, 255, 0 give T5 = 2 and S0 = 20.
        c.V1 = mem.ReadU8(c.A0 + 0u);
        if (c.V1 != c.V0)
        {
            goto _L0082;
        }
        c.A0 = c.A0 + 1u;
        c.V1 = mem.ReadU8(c.A0 + 0u);
        if (c.V1 != 0u)
        {
            goto _L0082;
        }
        c.A0 = c.A0 + 1u;
        goto _L00E8;

    _L0082: ;
        c.A0 = c.A0 + 1u;

        mem.WriteU8(c.A1 + 0u, (byte)c.V1);
        if (c.V1 == 0u)
        {
            goto _L0094;
        }
        c.A1 = c.A1 + 1u;
        c.T5 = c.T5 + 1u;
        c.S0 = c.S0 + 8u;
        goto _L0048;

    _L0094: ;
        c.A1 = c.A1 + 1u;
        c.S0 = c.S0 + 4u;
        goto _L0048;

    _L00E8: ;
        // Requests T5 + 4 records through the function pointer at 2147745792-14408 with 6 as the
        // first argument, matching the four fixed records and one per counted byte. The
        // sign-extended result is stored at 2148073472+29716 even when it is -1, and in that case
        // nothing else is written.
        c.A1 = c.T5 & 65535u;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 + 4u;
        c.RA = 2149332080u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 29716u, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
            goto _L02F5;
        }
        // The index is scaled by 52 from a base of 2148007936+28652. T4 then walks the chain
        // through the word at offset 0 of each record.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.T4 = c.V0 + c.V1;
        c.V0 = 3u;
        mem.WriteU8(c.T4 + 7u, (byte)c.V0);
        // First record: byte +7 is 3 and the listed bytes are zeroed. A nonzero flag byte then
        // sets +18 and +6 to 175; zero sets +17 and +5 to 95.
        c.V0 = c.S1 & 255u;
        mem.WriteU8(c.T4 + 40u, (byte)0u);
        mem.WriteU8(c.T4 + 28u, (byte)0u);
        mem.WriteU8(c.T4 + 16u, (byte)0u);
        mem.WriteU8(c.T4 + 4u, (byte)0u);
        mem.WriteU8(c.T4 + 41u, (byte)0u);
        mem.WriteU8(c.T4 + 29u, (byte)0u);
        mem.WriteU8(c.T4 + 17u, (byte)0u);
        mem.WriteU8(c.T4 + 5u, (byte)0u);
        mem.WriteU8(c.T4 + 42u, (byte)0u);
        mem.WriteU8(c.T4 + 30u, (byte)0u);
        mem.WriteU8(c.T4 + 18u, (byte)0u);
        if (c.V0 == 0u)
        {
            goto _wfl001E;
        }
        mem.WriteU8(c.T4 + 6u, (byte)0u);
        c.V0 = 175u;
        mem.WriteU8(c.T4 + 18u, (byte)c.V0);
        mem.WriteU8(c.T4 + 6u, (byte)c.V0);
        goto _L0166;

        _wfl001E:
        mem.WriteU8(c.T4 + 6u, (byte)0u);
        c.V0 = 95u;
        mem.WriteU8(c.T4 + 17u, (byte)c.V0);
        mem.WriteU8(c.T4 + 5u, (byte)c.V0);

    _L0166: ;
        // A nonzero flag starts at 7 and pads the width by 4; zero starts at 212 minus the width,
        // so V1 ends at 212. With width 20, the flag case gives T5 = 7 and V1 = 31, the other T5 =
        // 192 and V1 = 212.
        c.V0 = c.S1 & 255u;
        if (c.V0 == 0u)
        {
            goto _L017F;
        }
        c.T5 = 7u;
        c.S0 = c.S0 + 4u;
        goto _L0198;

    _L017F: ;
        c.T5 = 7u;
        c.V0 = 212u;
        c.T5 = c.V0 - c.S0;

    _L0198: ;
        // The first record gets T5 at +8 and +32, V1 + 32 at +20 and +44, 208 at +10 and +22, and
        // 223 at +34 and +46. T2 and T3 keep T5 + 10 and V1 + 24 for the fourth record. T5 then
        // moves 16 ahead as the glyph pen, while the second record uses the old T5 minus 6.
        c.V1 = c.T5 + c.S0;
        c.V0 = c.V1 + 32u;
        c.T2 = c.T5 + 10u;
        c.T3 = c.V1 + 24u;
        mem.WriteU16(c.T4 + 44u, (ushort)c.V0);
        mem.WriteU16(c.T4 + 20u, (ushort)c.V0);
        c.V0 = 208u;
        mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
        mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
        c.V0 = 223u;
        mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
        mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
        c.V0 = 494u;
        mem.WriteU16(c.T4 + 38u, (ushort)c.V0);
        c.V0 = 17u;
        c.A1 = 31u;
        c.A0 = 407u;
        mem.WriteU16(c.T4 + 50u, (ushort)c.V0);
        c.V0 = c.T5 - 6u;
        c.T1 = 203u;
        c.T0 = 16u;
        c.A2 = 24u;
        c.A3 = 495u;
        mem.WriteU16(c.T4 + 32u, (ushort)c.T5);
        mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
        c.T5 = c.T5 + 16u;
        // The second and third records share every field except +8 (old T5 - 6 versus V1 + 22) and
        // byte +12 (128 versus 168).
        c.T4 = mem.ReadU32(c.T4 + 0u);
        c.V1 = c.V1 + 22u;
        mem.WriteU16(c.T4 + 8u, (ushort)c.V0);
        c.V0 = 128u;
        mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
        mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
        mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
        mem.WriteU8(c.T4 + 12u, (byte)c.V0);
        mem.WriteU8(c.T4 + 13u, (byte)0u);
        mem.WriteU8(c.T4 + 24u, (byte)c.T0);
        mem.WriteU8(c.T4 + 25u, (byte)c.A2);
        mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 50u, (ushort)0u);
        c.T4 = mem.ReadU32(c.T4 + 0u);
        c.V0 = 168u;
        mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
        mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
        mem.WriteU16(c.T4 + 8u, (ushort)c.V1);
        mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
        mem.WriteU8(c.T4 + 12u, (byte)c.V0);
        mem.WriteU8(c.T4 + 13u, (byte)0u);
        mem.WriteU8(c.T4 + 24u, (byte)c.T0);
        mem.WriteU8(c.T4 + 25u, (byte)c.A2);
        mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 50u, (ushort)0u);
        // In the fourth record, byte +7 is 4, and +8/+32 and +20/+44 take T2 and T3. If its link
        // is zero, no glyph records follow and only the final global is written.
        c.T4 = mem.ReadU32(c.T4 + 0u);
        c.V0 = 4u;
        mem.WriteU8(c.T4 + 7u, (byte)c.V0);
        c.V0 = 205u;
        mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
        mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
        c.V0 = 225u;
        mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
        mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
        c.V0 = 152u;
        mem.WriteU8(c.T4 + 36u, (byte)c.V0);
        mem.WriteU8(c.T4 + 12u, (byte)c.V0);
        c.V0 = 156u;
        mem.WriteU8(c.T4 + 48u, (byte)c.V0);
        mem.WriteU8(c.T4 + 24u, (byte)c.V0);
        c.V0 = 2u;
        mem.WriteU8(c.T4 + 25u, (byte)c.V0);
        mem.WriteU8(c.T4 + 13u, (byte)c.V0);
        c.V0 = 22u;
        mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
        mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
        mem.WriteU16(c.T4 + 32u, (ushort)c.T2);
        mem.WriteU16(c.T4 + 8u, (ushort)c.T2);
        mem.WriteU16(c.T4 + 44u, (ushort)c.T3);
        mem.WriteU16(c.T4 + 20u, (ushort)c.T3);
        mem.WriteU8(c.T4 + 49u, (byte)c.V0);
        mem.WriteU8(c.T4 + 37u, (byte)c.V0);
        mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 50u, (ushort)0u);
        c.T4 = mem.ReadU32(c.T4 + 0u);
        if (c.T4 != 0u)
        {
            goto _L02BF;
        }
        c.A1 = c.SP + 16u;
        goto _L02F1;

    _L02BF: ;
        c.A1 = c.SP + 16u;
        c.T1 = 30u;
        c.T0 = 406u;
        c.A0 = 8u;
        c.A3 = 496u;
        c.A2 = 212u;

    _L02D5: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Each nonzero byte fills the next record at pen T5 with +12 = (byte & 15) * 8 and +13 =
        // (byte & 240) / 2, so byte 43 gives 88 and 16; the pen then advances 8. Zero bytes
        // advance it 4 without using a record. The loop ends on a zero link, not at the end of the
        // buffer.
        c.V1 = mem.ReadU8(c.A1 + 0u);
        if (c.V1 == 0u)
        {
            c.A1 = c.A1 + 1u;
            goto _L02F7;
        }
        c.A1 = c.A1 + 1u;
        mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
        c.V0 = c.V1 & 15u;
        c.V0 = c.V0 << 3;
        mem.WriteU8(c.T4 + 12u, (byte)c.V0);
        c.V0 = c.V1 & 240u;
        c.V0 = c.V0 >> 1;
        mem.WriteU16(c.T4 + 26u, (ushort)c.T1);
        mem.WriteU16(c.T4 + 14u, (ushort)c.T0);
        mem.WriteU8(c.T4 + 13u, (byte)c.V0);
        mem.WriteU8(c.T4 + 25u, (byte)c.A0);
        mem.WriteU8(c.T4 + 24u, (byte)c.A0);
        mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 50u, (ushort)0u);
        mem.WriteU16(c.T4 + 10u, (ushort)c.A2);
        c.T4 = mem.ReadU32(c.T4 + 0u);
        c.T5 = c.T5 + 8u;
        if (c.T4 != 0u)
        {
            goto _L02D5;
        }
        goto _L02F1;

    _L02F7: ;
        c.T5 = c.T5 + 4u;
        if (c.T4 != 0u)
        {
            goto _L02D5;
        }

    _L02F1: ;
        // 304 is stored at 2148073472+29712 on every path that received a valid index.
        c.V0 = 304u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 29712u, c.V0);

    _L02F5: ;
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S1 = mem.ReadU32(c.SP + 84u);
        c.S0 = mem.ReadU32(c.SP + 80u);
        c.SP = c.SP + 96u;
        return;
    }
}
