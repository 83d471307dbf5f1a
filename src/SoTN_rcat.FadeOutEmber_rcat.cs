/*
 * Drives two entities whose graphics are chains of 52-byte records linked through each record's
 * first word. EntityLavaEmbers_rcat and EntityCavernBackgroundLossoth_rcat obtain their chains the
 * same way: they call the function pointer stored at 0x80040000 - 0x3820, keep the head at entity
 * +124, and set bit 0x800000 in the word at +52. Each then picks its work from the u16 step at
 * +44. The ember entity spawns a record when the global counter at 0x80040000 - 0x3668 is a
 * multiple of 7, and hands every record with a nonzero byte +43 to FadeOutEmber_rcat, which reads
 * the same counter to pace its fade. The background entity projects eight columns of four points
 * into the buffer at 0x1F800000, then joins adjacent columns into 21 chained records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    /// <summary>
    /// Advances the record in A0, but only when the global counter is a multiple of the period byte
    /// at +48. Each such step increments the u16 at +10. Once that value passes byte +36 plus 0x70,
    /// bytes +4 and +5 drop by 2 and byte +6 drops by 7, wrapping within a byte. When byte +6 falls
    /// below 8, the record is retired by clearing +43 and setting +50 to 8. Callers then stop
    /// passing it here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FadeOutEmber_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU8(c.A0 + 48);
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 0x3668);
        // The remainder of counter by period goes to HI. A zero period takes the Bios.Break path
        // instead, and HI keeps its old value. Example: period 3 with counter 9 gives HI 0, so the
        // step runs; counter 10 gives HI 1, so the method returns.
        if (c.V0 != 0) { c.LO = c.V1 / c.V0; c.HI = c.V1 % c.V0; }
        if (c.V0 == 0) { Bios.Break(c, m); }
        c.V0 = c.HI;
        if (c.V0 != 0)
            return;
        c.V0 = mem.ReadU16(c.A0 + 10);
        c.V1 = mem.ReadU8(c.A0 + 36);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A0 + 10, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        // Shifting up and then arithmetically down sign-extends the new u16, so the test below is
        // a signed 16-bit compare. The stored u16 wraps from 0xFFFF to 0.
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V1 = c.V1 + 0x70;
        // Fading starts once the new value exceeds byte +36 plus 0x70. With +36 = 0x20 the
        // threshold is 0x90, so the first fading step is the one that raises +10 to 0x91.
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 != 0)
        {
            c.V0 = mem.ReadU8(c.A0 + 4);
            c.V1 = mem.ReadU8(c.A0 + 6);
            // Adding 0xFE and truncating to a byte subtracts 2 modulo 256. Adding 0xF9 to byte +6
            // likewise subtracts 7.
            c.V0 = c.V0 + 0xFE;
            mem.WriteU8(c.A0 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A0 + 5);
            c.V1 = c.V1 + 0xF9;
            mem.WriteU8(c.A0 + 6, (byte)c.V1);
            c.V0 = c.V0 + 0xFE;
            mem.WriteU8(c.A0 + 5, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.A0 + 6);
        // This test runs even when nothing faded this step. With +6 starting at 0xF0, as
        // EntityLavaEmbers_rcat sets it, 33 fades leave 9 and the 34th leaves 2, the first value
        // below 8.
        c.V0 = (c.V0 < 8) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0x8;
            return;
        }
        c.V0 = 0x8;
        // Clearing +43 is what ends the fade, because the loop in EntityLavaEmbers_rcat only calls
        // this method for records whose byte +43 is nonzero. V0 is 8 on both exits.
        mem.WriteU8(c.A0 + 43, 0);
        mem.WriteU16(c.A0 + 50, (ushort)c.V0);
    }

    /// <summary>
    /// Runs one call of the ember entity at A0, dispatching on the u16 step at +44. Step 0 sets up
    /// the chain and falls through to the per-call work, or destroys the entity if no chain is
    /// obtained. Step 1 does only the per-call work. Any other step does nothing between the
    /// register save and restore. The per-call work spawns an ember when the counter is a multiple
    /// of 7, fades each live ember, and rewrites fixed fields on the chain's last record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLavaEmbers_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves 32 bytes on the stack in m and saves S1, RA and S0 there. S1 holds the entity
        // across every call below and S0 walks records. The epilogue restores the same slots.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1;
        bool update = c.V1 == c.V0;
        if (c.V1 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xFDC;
            c.RA = 0x801B0814;
            InitializeEntity_rcat(c, m);
            // Calls the function pointer at 0x80040000 - 0x3820 through Dispatcher.Call with A0 =
            // 0x11 and A1 = 0x14. Its V0 result is sign-extended from 16 bits and treated as a
            // record index, with -1 meaning no chain.
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3820);
            c.A1 = 0x14;
            c.RA = 0x801B082C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            // -1 destroys the entity, and update stays false, so the per-call work is skipped on
            // this call.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S1;
                c.RA = 0x801B089C;
                DestroyEntity_rcat(c, m);
            }
            else
            {
                // The shifts and adds compute index * 52 in the steps 2a, 3a, 12a, 13a, 52a. Index
                // 3 gives 156, so the head is 0x80086FEC + 156 = 0x80087088.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                // The index goes to +100 and the head to +124. Bit 0x800000 is ORed into the word
                // at +52 and the word's other bits are kept.
                mem.WriteU32(c.S1 + 100, c.A0);
                mem.WriteU32(c.S1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                // Follows first-word links until a null one, so +144 ends up holding the chain's
                // last record. The per-call work rewrites that record on every call.
                while (c.S0 != 0)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU32(c.S1 + 144, c.S0);
                    c.S0 = mem.ReadU32(c.S0);
                }
                // Setup continues into the per-call work in the same call. Nothing here writes the
                // step at +44.
                update = true;
            }
        }
        else if (!update)
        {
            c.V0 = 0x24920000;
        }
        if (update)
        {
            // Multiplying by 0x24924925 and correcting the high word divides by 7: q = (hi + ((a -
            // hi) >> 1)) >> 2. 7q is then formed as (q << 3) - q and compared with a. Counter 14
            // gives q = 2 and 7q = 14, so an ember spawns; counter 15 also gives q = 2, so 14 ≠ 15
            // and nothing spawns.
            c.V0 = 0x24920000;
            c.A0 = 0x80040000;
            c.A0 = mem.ReadU32(c.A0 - 0x3668);
            c.V0 = c.V0 | 0x4925;
            {
                ulong _t = (ulong)c.A0 * (ulong)c.V0; c.LO = (uint)_t; c.HI = (uint)(_t >> 32);
            }
            c.V0 = c.HI;
            c.V1 = c.A0 - c.V0;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 >> 2;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            if (c.A0 == c.V1)
            {
                c.A0 = mem.ReadU32(c.S1 + 124);
                c.RA = 0x801B08E8;
                // FindFirstUnkPrim_rcat receives the chain head, and its V0 result becomes the
                // record to fill, held in S0. Setting byte +43 to 2 makes the fade loop below pick
                // it up.
                FindFirstUnkPrim_rcat(c, m);
                c.S0 = c.V0;
                c.V0 = 0x2;
                mem.WriteU8(c.S0 + 43, (byte)c.V0);
                c.RA = 0x801B08F8;
                Random_rcat(c, m);
                // Masking Random_rcat's result keeps the u16 at +8 within 0–255.
                c.V0 = c.V0 & 0xFF;
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = 0x1;
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0xA9;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 0x31;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                // Bytes +4, +5 and +6 start at 0xA0, 0x60 and 0xF0, and the u16 at +10 starts at
                // 0. FadeOutEmber_rcat counts up and fades down from these values.
                c.V0 = 0xA0;
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = 0x60;
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                c.V0 = 0xF0;
                mem.WriteU16(c.S0 + 10, (ushort)0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                c.RA = 0x801B093C;
                Random_rcat(c, m);
                // (random & 0x1F) + 0x10 gives byte +36 a value of 16–47. That puts the fade
                // threshold in FadeOutEmber_rcat at 0x80–0x9F.
                c.V0 = c.V0 & 0x1F;
                c.V0 = c.V0 + 0x10;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                c.RA = 0x801B094C;
                Random_rcat(c, m);
                // (random & 3) + 2 gives byte +48 a value of 2–5. It is the divisor in
                // FadeOutEmber_rcat, so records filled here start with a nonzero period.
                c.V0 = c.V0 & 0x3;
                c.V0 = c.V0 + 0x2;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
            }
            // Fades every record on the chain with a nonzero +43, including one spawned just
            // above. Records whose +43 was cleared are skipped but stay linked.
            c.S0 = mem.ReadU32(c.S1 + 124);
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S0 + 43);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801B0980;
                        FadeOutEmber_rcat(c, m);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Uses the record saved at +144 during setup rather than walking the chain again, so
            // the same record gets these fixed values on every call.
            c.S0 = mem.ReadU32(c.S1 + 144);
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = 0x31;
            mem.WriteU8(c.S0 + 12, 0);
            mem.WriteU8(c.S0 + 13, 0);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Runs one call of the background entity at A0, kept in S7, using the u16 step at +44. Step 0
    /// initializes and then sets up, step 1 only sets up, step 2 only renders, and other steps do
    /// nothing. Setup obtains a chain, fills per-vertex bytes and colors, advances the step, and
    /// renders in the same call. Rendering projects eight columns of four points into 0x1F800000
    /// and joins adjacent columns into the chain's records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCavernBackgroundLossoth_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves a 120-byte frame. S0–S7, FP and RA are saved at +80 to +116, SP+0x18 holds the
        // three-word translation vector, SP+0x28 holds the matrix passed to the SoTN_main calls,
        // and SP+0x48 and SP+0x4C are passed as the third and fourth RotTransPers arguments.
        c.SP = c.SP - 120;
        mem.WriteU32(c.SP + 108, c.S7);
        c.S7 = c.A0;
        mem.WriteU32(c.SP + 116, c.RA);
        mem.WriteU32(c.SP + 112, c.FP);
        mem.WriteU32(c.SP + 104, c.S6);
        mem.WriteU32(c.SP + 100, c.S5);
        mem.WriteU32(c.SP + 96, c.S4);
        mem.WriteU32(c.SP + 92, c.S3);
        mem.WriteU32(c.SP + 88, c.S2);
        mem.WriteU32(c.SP + 84, c.S1);
        mem.WriteU32(c.SP + 80, c.S0);
        c.V1 = mem.ReadU16(c.S7 + 44);
        c.V0 = 1;
        bool setup = false;
        bool render = false;
        // Only step 0 calls InitializeEntity_rcat before setup. Because +44 is read as a u16, the
        // signed < 2 test separates steps 0 and 1 from step 2 and above.
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            setup = true;
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xFDC;
                    c.RA = 0x801B0A44;
                    InitializeEntity_rcat(c, m);
                    setup = true;
                }
            }
            else
            {
                c.V0 = 2;
                render = c.V1 == c.V0;
            }
        }
        if (setup)
        {
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3820);
            c.A1 = 0x15;
            c.RA = 0x801B0A5C;
            // Uses the same chain request as the ember entity, but with A0 = 4 and A1 = 0x15. On
            // -1 nothing is filled, but the step still advances and rendering still runs below.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Index * 52 plus 0x80086FEC gives the head in A3. It is stored at +124, the index
                // at +100, and bit 0x800000 is ORed into +52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A3 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S7 + 52);
                c.V1 = 0x800000;
                mem.WriteU32(c.S7 + 100, c.A0);
                mem.WriteU32(c.S7 + 124, c.A3);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S7 + 52, c.V0);
                if (c.A3 != 0)
                {
                    // Loads the constants once, so every record up to the null link gets the same
                    // values.
                    c.T2 = 0xF;
                    c.T1 = 0x224;
                    c.T0 = 0x85;
                    c.A2 = 0xC3;
                    c.A1 = 0x1F;
                    c.A0 = 0x406;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.A3 + 12, (byte)c.T0);
                        // +36 and +48 are copied from the bytes just written at +12 and +24, so
                        // each record ends with +36 = 0x85 and +48 = 0xC3.
                        c.V0 = mem.ReadU8(c.A3 + 12);
                        mem.WriteU8(c.A3 + 24, (byte)c.A2);
                        c.V1 = mem.ReadU8(c.A3 + 24);
                        mem.WriteU16(c.A3 + 26, (ushort)c.T2);
                        mem.WriteU16(c.A3 + 14, (ushort)c.T1);
                        mem.WriteU16(c.A3 + 38, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 50, (ushort)c.A0);
                        mem.WriteU8(c.A3 + 36, (byte)c.V0);
                        mem.WriteU8(c.A3 + 48, (byte)c.V1);
                        c.A3 = mem.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                // Fills seven groups of three consecutive records, 21 in all. There is no null
                // check between records, so the chain from +124 must have at least 21 links; the
                // counter in S3 is the only exit.
                c.A3 = mem.ReadU32(c.S7 + 124);
                c.S3 = 0;
                c.A2 = 0xC0;
                c.T4 = 0xFE;
                c.A0 = 0x60;
                c.A1 = 0x40;
                c.T3 = 0x81;
                c.T2 = 0xBF;
                c.T1 = 0xFF;
                c.T0 = 0x80;
                do
                {
                    Interrupts.Poll(c, m);
                    // Three equal bytes go to +4..+6, then the whole word at +4, including byte +7
                    // as it stands, is copied to +16. The word at +28 is copied to +40 the same
                    // way. A group's three records get 0x60/0x40, 0x40/0x60 and 0x60/0x80 for
                    // these pairs, and 0xC0/0xFE, 0x81/0xBF and 0xC0/0xFF for bytes +13/+25 and
                    // +37/+49.
                    mem.WriteU8(c.A3 + 6, (byte)c.A0);
                    mem.WriteU8(c.A3 + 5, (byte)c.A0);
                    mem.WriteU8(c.A3 + 4, (byte)c.A0);
                    c.V0 = mem.ReadU32(c.A3 + 4);
                    mem.WriteU8(c.A3 + 30, (byte)c.A1);
                    mem.WriteU8(c.A3 + 29, (byte)c.A1);
                    mem.WriteU8(c.A3 + 28, (byte)c.A1);
                    c.V1 = mem.ReadU32(c.A3 + 28);
                    mem.WriteU8(c.A3 + 13, (byte)c.A2);
                    mem.WriteU8(c.A3 + 25, (byte)c.A2);
                    mem.WriteU8(c.A3 + 37, (byte)c.T4);
                    mem.WriteU8(c.A3 + 49, (byte)c.T4);
                    mem.WriteU32(c.A3 + 16, c.V0);
                    mem.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = mem.ReadU32(c.A3);
                    mem.WriteU8(c.A3 + 6, (byte)c.A1);
                    mem.WriteU8(c.A3 + 5, (byte)c.A1);
                    mem.WriteU8(c.A3 + 4, (byte)c.A1);
                    c.V0 = mem.ReadU32(c.A3 + 4);
                    mem.WriteU8(c.A3 + 30, (byte)c.A0);
                    mem.WriteU8(c.A3 + 29, (byte)c.A0);
                    mem.WriteU8(c.A3 + 28, (byte)c.A0);
                    c.V1 = mem.ReadU32(c.A3 + 28);
                    mem.WriteU8(c.A3 + 13, (byte)c.T3);
                    mem.WriteU8(c.A3 + 25, (byte)c.T3);
                    mem.WriteU8(c.A3 + 37, (byte)c.T2);
                    mem.WriteU8(c.A3 + 49, (byte)c.T2);
                    mem.WriteU32(c.A3 + 16, c.V0);
                    mem.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = mem.ReadU32(c.A3);
                    mem.WriteU8(c.A3 + 13, (byte)c.A2);
                    mem.WriteU8(c.A3 + 25, (byte)c.A2);
                    mem.WriteU8(c.A3 + 37, (byte)c.T1);
                    mem.WriteU8(c.A3 + 49, (byte)c.T1);
                    mem.WriteU8(c.A3 + 6, (byte)c.A0);
                    mem.WriteU8(c.A3 + 5, (byte)c.A0);
                    mem.WriteU8(c.A3 + 4, (byte)c.A0);
                    c.V0 = mem.ReadU32(c.A3 + 4);
                    mem.WriteU8(c.A3 + 30, (byte)c.T0);
                    mem.WriteU8(c.A3 + 29, (byte)c.T0);
                    mem.WriteU8(c.A3 + 28, (byte)c.T0);
                    c.V1 = mem.ReadU32(c.A3 + 28);
                    c.S3 = c.S3 + 1;
                    mem.WriteU32(c.A3 + 16, c.V0);
                    c.V0 = ((int)c.S3 < 7) ? 1u : 0u;
                    mem.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = mem.ReadU32(c.A3);
                } while (c.V0 != 0);
            }
            // +44 is reread after the calls above, so the increment applies to whatever they left
            // there. If it is unchanged, step 0 becomes 1 and step 1 becomes 2, and from step 2 on
            // only rendering runs.
            c.V0 = mem.ReadU16(c.S7 + 44);
            c.V1 = 1;
            mem.WriteU16(c.S7 + 46, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S7 + 44, (ushort)c.V0);
            render = true;
        }
        if (render)
        {
            c.A0 = 0xC0;
            c.RA = 0x801B0C08;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 0x80;
            c.A1 = 0x80;
            c.RA = 0x801B0C14;
            SoTN_main.SetGeomOffset(c, m);
            // S6 ends up as byte +2 modulo 64. Byte minus 256 is always negative, and the loop
            // adds 0x40 until bit 15 clears, which means until the value is no longer negative.
            // Byte 0x30 starts at -208 and steps through -144, -80 and -16 before stopping at 48;
            // byte 200 goes from -56 to 8.
            c.V0 = mem.ReadU8(c.S7 + 2);
            c.V0 = c.V0 - 0x100;
            c.S6 = c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.S6 + 0x40;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S6 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0)
                        break;
                    c.V0 = c.S6 + 0x40;
                }
                c.V0 = c.S6 + 0x40;
            }
            // Subtracting 0x80 puts S6 in the range -128 to -65, an x offset shared by every
            // column.
            c.S6 = c.S6 - 0x80;
            c.S3 = 0;
            c.S2 = c.SP + 0x28;
            c.FP = c.SP + 0x18;
            c.S5 = c.SP + 0x48;
            c.S4 = c.SP + 0x4C;
            // Projects eight columns, S3 = 0..7, each at x = S3*64 + S6 - 0x80. With byte +2 =
            // 0x30, S6 is -80 and the columns run from -208 to 240 in steps of 64.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1334;
                c.A1 = c.S2;
                c.RA = 0x801B0C64;
                // Builds the matrix at S2 from the data at 0x80181334, rotates it about X by
                // -0x2AA, and applies the translation (x, 0x68, 0xC8) stored at FP.
                SoTN_main.RotMatrix(c, m);
                c.A0 = 0xFFFFFD56;
                c.A1 = c.S2;
                c.RA = 0x801B0C70;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = c.S2;
                c.A1 = c.FP;
                c.S0 = c.S3 << 6;
                c.V0 = c.S6 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 - 0x80;
                c.V0 = 0x68;
                c.T5 = 0xC8;
                mem.WriteU32(c.SP + 24, c.S0);
                mem.WriteU32(c.SP + 28, c.V0);
                mem.WriteU32(c.SP + 32, c.T5);
                c.RA = 0x801B0CA4;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 0x801B0CAC;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 0x801B0CB4;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1314;
                // Each column owns 16 bytes at 0x1F800000 + S3*16. This matrix projects the points
                // at 0x80181314 and 0x8018131C into words +0 and +4. The second matrix, rotated by
                // +0x2AA and using y = -0x40, projects 0x80181324 and 0x8018132C into +8 and +12.
                c.S1 = c.S3 << 4;
                c.A1 = 0x1F800000;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 0x801B0CD4;
                SoTN_main.RotTransPers(c, m);
                c.A1 = 0x1F800000;
                c.A1 = c.A1 | 0x4;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x131C;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 0x801B0CF4;
                SoTN_main.RotTransPers(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1334;
                c.A1 = c.S2;
                c.RA = 0x801B0D04;
                SoTN_main.RotMatrix(c, m);
                c.A0 = 0x2AA;
                c.A1 = c.S2;
                c.RA = 0x801B0D10;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = c.S2;
                c.A1 = c.FP;
                c.V0 = 0xFFFFFFC0;
                c.T5 = 0xC8;
                // S0 still holds this column's x, so both matrices use the same horizontal
                // position.
                mem.WriteU32(c.SP + 24, c.S0);
                mem.WriteU32(c.SP + 28, c.V0);
                mem.WriteU32(c.SP + 32, c.T5);
                c.RA = 0x801B0D30;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 0x801B0D38;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 0x801B0D40;
                SoTN_main.SetTransMatrix(c, m);
                c.A1 = 0x1F800000;
                c.A1 = c.A1 | 0x8;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1324;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 0x801B0D60;
                SoTN_main.RotTransPers(c, m);
                c.A1 = 0x1F800000;
                c.A1 = c.A1 | 0xC;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x132C;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 0x801B0D80;
                SoTN_main.RotTransPers(c, m);
                c.S3 = c.S3 + 1;
                c.V0 = ((int)c.S3 < 8) ? 1u : 0u;
                if (c.V0 == 0)
                    break;
                c.T1 = 0x1F800000;
            }
            // Joins each column to the next, writing three records per pass. Record k of pass S3
            // gets column S3's points k and k+1 at +8 and +32, and column S3+1's points k and k+1
            // at +20 and +44. Seven passes cover the eight columns with 21 records.
            c.T1 = 0x1F800000;
            c.A3 = mem.ReadU32(c.S7 + 124);
            c.S3 = 0;
            c.T1 = c.T1 | 0x10;
            c.T0 = 0x1F800000;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x1F800000;
                c.A0 = c.A0 | 0x4;
                c.V1 = 0x1F800000;
                c.A2 = c.S3 << 4;
                c.A0 = c.A2 + c.A0;
                c.V0 = mem.ReadU32(c.T0);
                c.V1 = c.V1 | 0x14;
                mem.WriteU32(c.A3 + 8, c.V0);
                c.V0 = mem.ReadU32(c.T1);
                c.V1 = c.A2 + c.V1;
                mem.WriteU32(c.A3 + 20, c.V0);
                c.V0 = mem.ReadU32(c.A0);
                c.A1 = 0x1F800000;
                mem.WriteU32(c.A3 + 32, c.V0);
                c.V0 = mem.ReadU32(c.V1);
                c.A1 = c.A1 | 0x8;
                mem.WriteU32(c.A3 + 44, c.V0);
                c.A3 = mem.ReadU32(c.A3);
                c.V0 = mem.ReadU32(c.A0);
                c.A1 = c.A2 + c.A1;
                mem.WriteU32(c.A3 + 8, c.V0);
                c.V0 = mem.ReadU32(c.V1);
                c.V1 = 0x1F800000;
                c.V1 = c.V1 | 0x18;
                mem.WriteU32(c.A3 + 20, c.V0);
                c.V0 = mem.ReadU32(c.A1);
                c.V1 = c.A2 + c.V1;
                mem.WriteU32(c.A3 + 32, c.V0);
                c.V0 = mem.ReadU32(c.V1);
                mem.WriteU32(c.A3 + 44, c.V0);
                c.A3 = mem.ReadU32(c.A3);
                c.V0 = mem.ReadU32(c.A1);
                mem.WriteU32(c.A3 + 8, c.V0);
                c.V0 = mem.ReadU32(c.V1);
                // T0 advances one column here and T1 advances at the end of the pass, so T1 stays
                // one column ahead of T0.
                c.T0 = c.T0 + 0x10;
                mem.WriteU32(c.A3 + 20, c.V0);
                c.At = 0x1F800000;
                c.At = c.A2 + c.At;
                c.V0 = mem.ReadU32(c.At + 12);
                c.S3 = c.S3 + 1;
                mem.WriteU32(c.A3 + 32, c.V0);
                c.At = 0x1F800000;
                c.At = c.A2 + c.At;
                c.V0 = mem.ReadU32(c.At + 28);
                mem.WriteU32(c.A3 + 44, c.V0);
                c.V0 = ((int)c.S3 < 7) ? 1u : 0u;
                c.A3 = mem.ReadU32(c.A3);
                if (c.V0 == 0)
                    break;
                c.T1 = c.T1 + 0x10;
            }
            c.T1 = c.T1 + 0x10;
        }
        // Restores RA, FP and S0–S7 from the frame and releases its 120 bytes, matching the
        // prologue.
        c.RA = mem.ReadU32(c.SP + 116);
        c.FP = mem.ReadU32(c.SP + 112);
        c.S7 = mem.ReadU32(c.SP + 108);
        c.S6 = mem.ReadU32(c.SP + 104);
        c.S5 = mem.ReadU32(c.SP + 100);
        c.S4 = mem.ReadU32(c.SP + 96);
        c.S3 = mem.ReadU32(c.SP + 92);
        c.S2 = mem.ReadU32(c.SP + 88);
        c.S1 = mem.ReadU32(c.SP + 84);
        c.S0 = mem.ReadU32(c.SP + 80);
        c.SP = c.SP + 120;
    }
}
