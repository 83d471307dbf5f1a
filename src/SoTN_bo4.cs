/*
 * Runs one frame of a state machine for the entity whose address arrives in A0, using the halfword
 * at entity+44 as the step. S3 holds the entity for most labels and S2 for one group. After two
 * FntPrint calls, a step of 0–11 selects a guest code address from the word table at 0x801B4104. A
 * comparison tree maps that address to a local label, and any address it does not know goes to
 * Dispatcher.Call. The blocks spawn children into fixed 188-byte slots or through a slot finder,
 * steer the object at 0x800762D8, orbit the entity around a 52-byte record, and lay out and
 * animate linked node chains, sharing words in the 0x80070000, 0x80180000 and 0x801D0000 areas.
 * Blocks that finish their work increment the step so the next call runs the following block;
 * apart from the Dispatcher.Call fallback, every path leaves through one of three
 * register-restoring exits with frames of 0x30, 0x20 and 0x38 bytes.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// A0 carries the entity address on entry. Everything the method produces is written to guest
    /// memory: the entity, its children, linked records and shared words. The exits reload the
    /// callee-saved registers and RA from the stack slots where they were spilled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId18_bo4(CpuContext c, IMemory m)
    {
        // Opens a 0x30-byte frame and saves S3 at SP+28 before S3 is overwritten with the entity
        // pointer. RA and S0–S6 are stored below, interleaved with argument setup, and l_4FF4
        // reloads them from the same offsets.
        PSMemory mem = (PSMemory)m; c.SP -= 0x30u;
        mem.WriteU32(c.SP + 28u, c.S3);
        c.S3 = c.A0;
        // A1 gets the word at 0x80072EFC, the same word the l_4CF4 branch writes, so the first
        // FntPrint receives its current value. A0 is the guest address of the text argument.
        c.A1 = 0x80070000u;
        c.A1 = mem.ReadU32(c.A1 + 12028u);
        c.A0 = 0x801B0000u;
        c.A0 = c.A0 + 16612u;
        mem.WriteU32(c.SP + 44u, c.RA);
        mem.WriteU32(c.SP + 40u, c.S6);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Before each call RA is set to the guest address just past the call, so anything that
        // reads RA inside the callee sees the matching return address.
        c.RA = 0x801B4C2Cu;
        SoTN_main.FntPrint(c, mem);
        {
            // The second FntPrint receives the step counter at +44 in A1.
            c.A1 = mem.ReadU16(c.S3 + 44u);
        }
        {
            c.A0 = 0x801B0000u;
        }
        {
            c.A0 = c.A0 + 16632u;
        }
        c.RA = 0x801B4C40u;
        SoTN_main.FntPrint(c, mem);
        {
            // The step is reread after the prints. Only values 0–11 index the handler table; any
            // larger value skips the else branch entirely and falls to l_4FF4 with the step
            // unchanged.
            c.V1 = mem.ReadU16(c.S3 + 44u);
        }
        {
            c.V0 = c.V1 < 0x0000000C ? 1u : 0u;
        }
        // l holds the table word for the comparisons. t and u hold 64-bit products whose low and
        // high halves are copied into LO and HI.
        uint l;
        long t; long u;
        if (c.V0 == 0)
        {
            {
                c.V0 = c.V1 << 2;
            }
        }
        else
        {
            {
                // The step times 4 selects a word in the table at 0x801B4104. For example, step 3
                // gives offset 12 and reads 0x801B4110.
                c.V0 = c.V1 << 2;
            }
            {
                c.At = 0x801B0000u;
            }
            {
                c.At = c.At + c.V0;
            }
            {
                c.V0 = mem.ReadU32(c.At + 16644u);
            }
            // The loaded word is a guest code address. The tree below narrows it by range and
            // jumps to the label named after that address, so only the 24 addresses listed here
            // are handled inline.
            l = c.V0;
            if (l <= 0x801B5084)
            {
                if (l <= 0x801B4DF4)
                {
                    if (l <= 0x801B4D88)
                    {
                        if (l == 0x801B4C6C) goto l_4C6C;
                        if (l == 0x801B4CF4) goto l_4CF4;
                        if (l == 0x801B4D88) goto l_4D88;
                    }
                    else
                    {
                        if (l == 0x801B4DAC) goto l_4DAC;
                        if (l == 0x801B4DC0) goto l_4DC0;
                        if (l == 0x801B4DF4) goto l_4DF4;
                    }
                }
                else if (l <= 0x801B4F8C)
                {
                    if (l == 0x801B4EC0) goto l_4EC0;
                    if (l == 0x801B4F0C) goto l_4F0C;
                    if (l == 0x801B4F8C) goto l_4F8C;
                }
                else
                {
                    if (l == 0x801B4FE4) goto l_4FE4;
                    if (l == 0x801B4FF4) goto l_4FF4;
                    if (l == 0x801B5084) goto l_5084;
                }
            }
            else if (l <= 0x801B57D0)
            {
                if (l <= 0x801B5274)
                {
                    if (l == 0x801B51C4) goto l_51C4;
                    if (l == 0x801B51E4) goto l_51E4;
                    if (l == 0x801B5274) goto l_5274;
                }
                else
                {
                    if (l == 0x801B52F0) goto l_52F0;
                    if (l == 0x801B5474) goto l_5474;
                    if (l == 0x801B57D0) goto l_57D0;
                }
            }
            else if (l <= 0x801B58B4)
            {
                if (l == 0x801B57E8) goto l_57E8;
                if (l == 0x801B5804) goto l_5804;
                if (l == 0x801B58B4) goto l_58B4;
            }
            else
            {
                if (l == 0x801B59B4) goto l_59B4;
                if (l == 0x801B5A64) goto l_5A64;
                if (l == 0x801B5C98) goto l_5C98;
            }
            // A table word that matches none of the listed addresses is run through
            // Dispatcher.Call, and the method returns at once without passing through any of the
            // exits.
            Dispatcher.Call(c, mem, c.V0);
            return;
        // Setup block. It initialises the entity from the data at 0x801803D4 and then fills twelve
        // consecutive 188-byte slots after the entity with children through the routine at
        // 0x801B90A8.
        l_4C6C:
            {
                c.A0 = 0x80180000u;
            }
            {
                c.A0 = c.A0 + 980u;
            }
            {
                // S0 walks the slots. It starts 188 bytes past the entity and moves 188 bytes for
                // every child created.
                c.S0 = c.S3 + 188u;
            }
            c.RA = 0x801B4C7Cu;
            InitializeEntity_bo4(c, mem);
            {
                // S2 is the loop counter and also the parameter given to the children; it runs
                // from 1 to 5.
                c.S2 = 1u;
            }
            {
                // The halfwords at +84 and +86 are cleared after InitializeEntity_bo4 returns, so
                // they start at zero whatever that routine left there.
                mem.WriteU16(c.S3 + 84u, 0);
            }
            {
                mem.WriteU16(c.S3 + 86u, 0);
            }
            // Enter do-while loop
            do
            {
                // Each pass makes two type-0x17 children in adjacent slots. The first gets S2+256
                // at +48 and the second gets S2, so the five passes write the pairs (257,1)
                // through (261,5).
                Interrupts.Poll(c, mem);
                {
                    c.A0 = 0x00000017u;
                }
                {
                    c.A1 = c.S3;
                }
                {
                    c.A2 = c.S0;
                }
                c.RA = 0x801B4C98u;
                // The routine at 0x801B90A8 receives the type in A0, the parent entity in A1 and
                // the target slot in A2. The field +48 of the slot is written only after it
                // returns.
                Dispatcher.Call(c, mem, 0x801B90A8u);
                {
                    c.V0 = c.S2 + 256u;
                }
                {
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                }
                {
                    c.S0 = c.S0 + 188u;
                }
                {
                    c.A0 = 0x00000017u;
                }
                {
                    c.A1 = c.S3;
                }
                {
                    c.A2 = c.S0;
                }
                c.RA = 0x801B4CB4u;
                Dispatcher.Call(c, mem, 0x801B90A8u);
                {
                    c.V0 = c.S2;
                }
                {
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                }
                {
                    c.S2 = c.S2 + 1u;
                }
                {
                    // The signed test ends the loop once S2 reaches 6. The break comes before the
                    // slot advance, which is why the same S0 += 188 appears again after the loop.
                    c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
                }
                if (c.V0 == 0)
                {
                    break;
                }
                {
                    c.S0 = c.S0 + 188u;
                }
            }
            while (true);
            {
                // After ten children S0 points at the eleventh slot, entity+2068. Type 0x19 goes
                // there and type 0x1A goes into entity+2256.
                c.S0 = c.S0 + 188u;
            }
            {
                c.A0 = 0x00000019u;
            }
            {
                c.A1 = c.S3;
            }
            {
                c.A2 = c.S0;
            }
            c.RA = 0x801B4CDCu;
            Dispatcher.Call(c, mem, 0x801B90A8u);
            {
                c.A0 = 0x0000001Au;
            }
            {
                c.A1 = c.S3;
            }
            {
                c.A2 = c.S0 + 188u;
            }
            c.RA = 0x801B4CECu;
            Dispatcher.Call(c, mem, 0x801B90A8u);
            // This block leaves the step counter alone and exits through l_4FF4.
            goto l_4FF4;
        // Waits until GetDistanceToPlayerX_bo4 returns less than 64, then picks an outcome from
        // bits of the word at 0x80072F2C.
        l_4CF4:
            c.RA = 0x801B4CFCu;
            GetDistanceToPlayerX_bo4(c, mem);
            {
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            }
            // The compare is signed, so a negative return also counts as in range. At 64 or more
            // nothing changes this pass.
            if (c.V0 == 0)
            {
                {
                    c.A0 = 0x00000002u;
                }
                goto l_4FF4;
            }
            {
                c.A0 = 0x00000002u;
            }
            {
                c.A1 = 0x80070000u;
            }
            {
                c.A1 = c.A1 + 12028u;
            }
            {
                c.V1 = 0x80070000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12076u);
            }
            {
                // Bits are tested in the order 2, 4, 1, and the first set bit decides. Bit 2
                // writes 4 to 0x80072EF4, bit 4 writes 2, and bit 1 writes 8. For example, a value
                // of 6 takes the bit-2 path even though bit 4 is also set.
                c.V0 = c.V1 & 2u;
            }
            if (c.V0 == 0)
            {
                {
                    // The word at 0x80072EFC is set to 2 in both arms, so it is 2 whenever one of
                    // the three bits decides the outcome. Those outcomes keep the step, so the
                    // check runs again next frame.
                    mem.WriteU32(c.A1, c.A0);
                }
            }
            else
            {
                {
                    mem.WriteU32(c.A1, c.A0);
                }
                {
                    c.V0 = 0x00000004u;
                }
                {
                    c.At = 0x80070000u;
                }
                {
                    mem.WriteU32(c.At + 12020u, c.V0);
                }
                goto l_4FF4;
            }
            {
                c.V0 = c.V1 & 4u;
            }
            if (c.V0 == 0)
            {
                {
                    c.V0 = c.V1 & 1u;
                }
            }
            else
            {
                {
                    c.V0 = c.V1 & 1u;
                }
                {
                    c.At = 0x80070000u;
                }
                {
                    mem.WriteU32(c.At + 12020u, c.A0);
                }
                goto l_4FF4;
            }
            if (c.V0 == 0)
            {
                {
                    c.V0 = 0x00000240u;
                }
            }
            else
            {
                {
                    c.V0 = 0x00000240u;
                }
                {
                    c.V0 = 0x00000008u;
                }
                {
                    c.At = 0x80070000u;
                }
                {
                    mem.WriteU32(c.At + 12020u, c.V0);
                }
                goto l_4FF4;
            }
            {
                // Only when bits 1, 2 and 4 are all clear: 0x80072EFC becomes 0x240 and 0x80072EF4
                // becomes 0. The step is then set straight to 3 through l_4FEC rather than
                // incremented.
                mem.WriteU32(c.A1, c.V0);
            }
            {
                c.At = 0x80070000u;
            }
            {
                mem.WriteU32(c.At + 12020u, 0u);
            }
            {
                c.V0 = 0x00000003u;
            }
            goto l_4FEC;
        // Countdown on the halfword at +156. Shifting left by 16 tests only the low 16 bits: a
        // timer of 1 reaches 0 and advances the step, while a timer of 0 wraps to 0xFFFF and keeps
        // waiting.
        l_4D88:
            {
                c.V0 = mem.ReadU16(c.S3 + 156u);
            }
            {
                c.V0 = c.V0 - 1u;
            }
            {
                mem.WriteU16(c.S3 + 156u, (ushort)(c.V0));
            }
            {
                c.V0 = c.V0 << 16;
            }
            if (c.V0 != 0)
            {
                goto l_4FF4;
            }
            goto l_4FE4;
        // Sets the bytes at +320 and +508 to 1. It advances the step through l_4FE8, which expects
        // the current step already in V0.
        l_4DAC:
            {
                c.V0 = mem.ReadU16(c.S3 + 44u);
            }
            {
                c.V1 = 0x00000001u;
            }
            {
                mem.WriteU8(c.S3 + 320u, (byte)(c.V1));
            }
            {
                mem.WriteU8(c.S3 + 508u, (byte)(c.V1));
            }
            goto l_4FE8;
        // Waits for bit 2 of the word at 0x801805A0. When the bit is set, it calls the routine
        // whose address is stored at 0x8003C840 with A0=2 and A1=1, then advances the step.
        l_4DC0:
            {
                c.V0 = 0x80180000u;
            }
            {
                c.V0 = mem.ReadU32(c.V0 + 1440u);
            }
            {
                c.V0 = c.V0 & 2u;
            }
            if (c.V0 == 0)
            {
                {
                    c.A0 = 0x00000002u;
                }
                goto l_4FF4;
            }
            {
                c.A0 = 0x00000002u;
            }
            {
                c.V0 = 0x80040000u;
            }
            {
                // Indirect call: the target address is read from guest memory at call time, so
                // whatever routine is stored there runs.
                c.V0 = mem.ReadU32(c.V0 - 14272u);
            }
            {
                c.A1 = 0x00000001u;
            }
            c.RA = 0x801B4DECu;
            Dispatcher.Call(c, mem, c.V0);
            goto l_4FE4;
        // Reads the word at 0x801805A4, which l_4FF4 zeroes on every pass. When the word is
        // nonzero, the step advances only if it equals 2.
        l_4DF4:
            {
                c.V1 = 0x80180000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 1444u);
            }
            if (c.V1 != 0)
            {
                {
                    c.V0 = 0x00000002u;
                }
            }
            else
            {
                {
                    // Zero path: moves the object based at 0x800762D8 toward the entity. The step
                    // advances once the two were closer than 8 units.
                    c.V0 = 0x00000002u;
                }
                {
                    c.S1 = 0x80070000u;
                }
                {
                    c.S1 = c.S1 + 25304u;
                }
                // dx is entity +2 minus object +2 and dy is entity +6 minus object +6, each read
                // as a signed halfword. S5 and S4 keep them for the distance test.
                c.A1 = (uint)((short)mem.ReadU16(c.S3 + 2u));
                {
                    c.V1 = 0x80070000u;
                }
                {
                    c.V1 = (uint)((short)mem.ReadU16(c.V1 + 25306u));
                }
                c.A0 = (uint)((short)mem.ReadU16(c.S3 + 6u));
                {
                    c.V0 = 0x80070000u;
                }
                {
                    c.V0 = (uint)((short)mem.ReadU16(c.V0 + 25310u));
                }
                c.S5 = c.A1 - c.V1;
                c.S4 = c.A0 - c.V0;
                // ratan2 gets -dy in A0 and dx in A1. Its result is sign-extended from 16 bits
                // into S0 and used as the angle for both rcos and rsin.
                c.A0 = 0x00000000u - c.S4;
                c.A1 = c.S5;
                c.RA = 0x801B4E3Cu;
                SoTN_main.ratan2(c, mem);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801B4E4Cu;
                SoTN_main.rcos(c, mem);
                c.A0 = c.S0;
                {
                    // rcos shifted left by 4 is added to the 32-bit word at 0x800762D8, whose
                    // bytes include the halfword at +2 read above as x. The rsin term is later
                    // subtracted from the word at +4 the same way.
                    c.V1 = mem.ReadU32(c.S1);
                }
                {
                    c.V0 = c.V0 << 4;
                }
                {
                    c.V0 = c.V0 + c.V1;
                }
                {
                    mem.WriteU32(c.S1, c.V0);
                }
                c.RA = 0x801B4E64u;
                SoTN_main.rsin(c, mem);
                {
                    // The 64-bit products mirror a multiply into LO and HI. Only LO is used, so
                    // dx² + dy² is kept modulo 2^32 before SquareRoot0.
                    t = (long)(int)c.S5 * (long)(int)c.S5;
                }
                {
                    c.LO = (uint)t;
                }
                {
                    c.HI = (uint)(t >> 32);
                }
                {
                    c.A1 = c.LO;
                }
                {
                    u = (long)(int)c.S4 * (long)(int)c.S4;
                }
                {
                    c.LO = (uint)u;
                }
                {
                    c.HI = (uint)(u >> 32);
                }
                {
                    c.V1 = 0x80070000u;
                }
                {
                    c.V1 = mem.ReadU32(c.V1 + 25308u);
                }
                {
                    // If ratan2 is an arctangent of A0 over A1, subtracting the sine term moves y
                    // by the sign of dy, just as adding the cosine term moves x by the sign of dx.
                    c.V0 = c.V0 << 4;
                }
                {
                    c.V1 = c.V1 - c.V0;
                }
                {
                    c.At = 0x80070000u;
                }
                {
                    mem.WriteU32(c.At + 25308u, c.V1);
                }
                {
                    c.A0 = c.LO;
                }
                {
                    c.A0 = c.A1 + c.A0;
                }
                c.RA = 0x801B4E9Cu;
                // The distance uses dx and dy measured before this frame's move. For example, dx=6
                // and dy=-3 give 45, whose square root is below 8, so the step advances; otherwise
                // the pull repeats next frame.
                SoTN_main.SquareRoot0(c, mem);
                {
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                }
                if (c.V0 != 0)
                {
                    goto l_4FE4;
                }
                goto l_4FF4;
            }
            // Nonzero path: V0 was set to 2 just above, so the step advances only when the word at
            // 0x801805A4 equals 2.
            if (c.V1 != c.V0)
            {
                goto l_4FF4;
            }
            goto l_4FE4;
        // Stores 0x56 in the halfword at 0x800762FC on every pass, then waits for bit 4 of the
        // word at 0x801805A0. When the bit is set, it calls the routine stored at 0x8003C7DC with
        // A0=0x92, writes 0x313 to the word at 0x80097910, and advances the step.
        l_4EC0:
            {
                c.V0 = 0x80180000u;
            }
            {
                c.V0 = mem.ReadU32(c.V0 + 1440u);
            }
            {
                c.V1 = 0x00000056u;
            }
            {
                c.At = 0x80070000u;
            }
            {
                mem.WriteU16(c.At + 25340u, (ushort)(c.V1));
            }
            {
                c.V0 = c.V0 & 4u;
            }
            if (c.V0 == 0)
            {
                goto l_4FF4;
            }
            {
                c.V0 = 0x80040000u;
            }
            {
                c.V0 = mem.ReadU32(c.V0 - 14372u);
            }
            {
                c.A0 = 0x00000092u;
            }
            c.RA = 0x801B4EF4u;
            Dispatcher.Call(c, mem, c.V0);
            {
                c.V0 = mem.ReadU16(c.S3 + 44u);
            }
            {
                c.V1 = 0x00000313u;
            }
            {
                c.At = 0x80090000u;
            }
            {
                mem.WriteU32(c.At + 30992u, c.V1);
            }
            {
                c.V0 = c.V0 + 1u;
            }
            goto l_4FEC;
        // Spawns up to two type-0x1C children 64 units left and right of the point (256 minus the
        // signed halfword at 0x8007308E, 128 minus the signed halfword at 0x80073092). It then
        // sets the timer at +156 and advances the step.
        l_4F0C:
            {
                c.S2 = 0x00000000u;
            }
            {
                c.S6 = 0x80080000u;
            }
            {
                c.S6 = c.S6 - 10152u;
            }
            {
                c.S0 = 0xFFFFFFC0u;
            }
            {
                c.V1 = 0x80070000u;
            }
            {
                c.V1 = (uint)((short)mem.ReadU16(c.V1 + 12430u));
            }
            {
                c.V0 = 0x00000100u;
            }
            {
                // For example, a halfword of 40 at 0x8007308E gives S5 = 216, so the children land
                // at x 152 and 280.
                c.S5 = c.V0 - c.V1;
            }
            {
                c.V1 = 0x80070000u;
            }
            {
                c.V1 = (uint)((short)mem.ReadU16(c.V1 + 12434u));
            }
            {
                c.V0 = 0x00000080u;
            }
            {
                c.S4 = c.V0 - c.V1;
            }
            // Enter do-while loop
            do
            {
                Interrupts.Poll(c, mem);
                {
                    c.A0 = c.S6;
                }
                {
                    c.A1 = c.S6 + 6016u;
                }
                c.RA = 0x801B4F48u;
                // The routine at 0x801BA644 gets a start address in A0 and an end address 6016
                // bytes later in A1. A zero return skips that child, but the loop still counts the
                // pass.
                Dispatcher.Call(c, mem, 0x801BA644u);
                {
                    c.S1 = c.V0;
                }
                if (c.S1 == 0)
                {
                    {
                        c.A0 = 0x0000001Cu;
                    }
                }
                else
                {
                    {
                        c.A0 = 0x0000001Cu;
                    }
                    {
                        c.A1 = c.S1;
                    }
                    c.RA = 0x801B4F5Cu;
                    CreateEntityFromCurrentEntity_bo4(c, mem);
                    {
                        c.V0 = c.S5 + c.S0;
                    }
                    {
                        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                    }
                    {
                        mem.WriteU16(c.S1 + 6u, (ushort)(c.S4));
                    }
                    {
                        mem.WriteU16(c.S1 + 48u, (ushort)(c.S2));
                    }
                }
                {
                    c.S2 = c.S2 + 1u;
                }
                {
                    c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                }
                if (c.V0 == 0)
                {
                    break;
                }
                {
                    c.S0 = c.S0 + 128u;
                }
            }
            while (true);
            {
                c.S0 = c.S0 + 128u;
            }
            {
                c.V0 = mem.ReadU16(c.S3 + 44u);
            }
            {
                c.V1 = 0x000000C0u;
            }
            {
                // Sets +156, the halfword that l_4D88 decrements, to 0xC0 (192) before the step
                // advances through l_4FE8.
                mem.WriteU16(c.S3 + 156u, (ushort)(c.V1));
            }
            goto l_4FE8;
        // Asks 0x801BA644 for a slot between 0x8007A958 and 0x8007C0D8. With no slot, the step
        // stays and the request is retried on the next pass.
        l_4F8C:
            {
                c.A0 = 0x80080000u;
            }
            {
                c.A0 = c.A0 - 22184u;
            }
            {
                c.A1 = c.A0 + 6016u;
            }
            c.RA = 0x801B4F9Cu;
            Dispatcher.Call(c, mem, 0x801BA644u);
            {
                c.S1 = c.V0;
            }
            if (c.S1 == 0)
            {
                {
                    c.A0 = 0x0000001Du;
                }
                goto l_4FF4;
            }
            {
                c.A0 = 0x0000001Du;
            }
            {
                c.A1 = c.S3;
            }
            {
                c.A2 = c.S1;
            }
            c.RA = 0x801B4FB4u;
            // Creates a type-0x1D child in that slot through 0x801B90A8, then places it and sets
            // its +48 to 4 before falling into the step advance.
            Dispatcher.Call(c, mem, 0x801B90A8u);
            {
                c.V1 = 0x80070000u;
            }
            {
                // These reads are unsigned, unlike those in l_4F0C, but only the low 16 bits are
                // stored, so the placed coordinates come out the same.
                c.V1 = mem.ReadU16(c.V1 + 12430u);
            }
            {
                c.V0 = 0x00000100u;
            }
            {
                c.V0 = c.V0 - c.V1;
            }
            {
                mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            }
            {
                c.V1 = 0x80070000u;
            }
            {
                c.V1 = mem.ReadU16(c.V1 + 12434u);
            }
            {
                c.V0 = 0x00000004u;
            }
            {
                mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            }
            {
                c.V0 = 0x00000080u;
            }
            {
                c.V0 = c.V0 - c.V1;
            }
            {
                mem.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            }
        // Shared step advance. l_4FE4 reloads the step, l_4FE8 adds one to a step already in V0,
        // and l_4FEC stores whatever V0 holds, which lets l_4CF4 set step 3 directly.
        l_4FE4:
            {
                c.V0 = mem.ReadU16(c.S3 + 44u);
            }
        l_4FE8:
            {
                c.V0 = c.V0 + 1u;
            }
        l_4FEC:
            {
                mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
            }
        }
    // Exit for this frame layout. It copies entity x and y (+2 and +6, sign-extended) into the
    // words at 0x801D4DF0 and 0x801D4DF4, then restores S0–S6 and RA and pops the 0x30-byte frame.
    l_4FF4:
        {
            c.V0 = (uint)((short)mem.ReadU16(c.S3 + 2u));
        }
        {
            c.V1 = (uint)((short)mem.ReadU16(c.S3 + 6u));
        }
        {
            c.At = 0x80180000u;
        }
        {
            // Because 0x801805A4 is cleared on every pass, the l_4DF4 test only sees values
            // written after this entity's last pass through here.
            mem.WriteU32(c.At + 1444u, 0u);
        }
        {
            c.At = 0x801D0000u;
        }
        {
            mem.WriteU32(c.At + 19952u, c.V0);
        }
        {
            c.At = 0x801D0000u;
        }
        {
            mem.WriteU32(c.At + 19956u, c.V1);
        }
        {
            c.RA = mem.ReadU32(c.SP + 44u);
        }
        {
            c.S6 = mem.ReadU32(c.SP + 40u);
        }
        {
            c.S5 = mem.ReadU32(c.SP + 36u);
        }
        {
            c.S4 = mem.ReadU32(c.SP + 32u);
        }
        {
            c.S3 = mem.ReadU32(c.SP + 28u);
        }
        {
            c.S2 = mem.ReadU32(c.SP + 24u);
        }
        {
            c.S1 = mem.ReadU32(c.SP + 20u);
        }
        {
            c.S0 = mem.ReadU32(c.SP + 16u);
        }
        c.SP += 0x30;
        return;
    // The labels from here to l_5474_3 work on the entity held in S2 and leave through l_5474_3.
    // This block initialises the entity from 0x80180458 and derives several fields from the
    // parameter halfword at +48.
    l_5084:
        {
            c.A0 = 0x80180000u;
        }
        {
            c.A0 = c.A0 + 1112u;
        }
        c.RA = 0x801B5094u;
        InitializeEntity_bo4(c, mem);
        {
            c.V0 = mem.ReadU8(c.S2 + 25u);
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 48u);
        }
        {
            // Byte +25 gets its low four bits set, whatever it held before.
            c.V0 = c.V0 | 15u;
        }
        {
            c.V1 = c.V1 & 15u;
        }
        {
            // The low nibble of the parameter picks byte +108: 0x80 for nibble 0 or 1, and 0x20
            // otherwise.
            c.V1 = (uint)(c.V1 < 2u ? 1 : 0);
        }
        if (c.V1 != 0)
        {
            {
                mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
            }
        }
        else
        {
            {
                mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
            }
            {
                c.V0 = 0x00000020u;
            }
            goto l_5084_1;
        }
        {
            c.V0 = 0x00000080u;
        }
    l_5084_1:
        {
            mem.WriteU8(c.S2 + 108u, (byte)(c.V0));
        }
        {
            // The nibble indexes a halfword table at 0x801805C0 with 2 bytes per entry, and the
            // entry goes to both +26 and +28. For example, nibble 3 reads 0x801805C6.
            c.V0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V0 = c.V0 & 15u;
        }
        {
            c.V0 = c.V0 << 1;
        }
        {
            c.At = 0x80180000u;
        }
        {
            c.At = c.At + c.V0;
        }
        {
            c.V1 = mem.ReadU16(c.At + 1472u);
        }
        {
            c.V0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            // Bit 0 of the parameter sets the angle at +30 to 0xFC00 (-1024 as signed), otherwise
            // 0. l_52F0 and l_5474 subtract 1024 from this angle before rcos and rsin.
            c.V0 = c.V0 & 1u;
        }
        {
            mem.WriteU16(c.S2 + 26u, (ushort)(c.V1));
        }
        if (c.V0 == 0)
        {
            {
                mem.WriteU16(c.S2 + 28u, (ushort)(c.V1));
            }
        }
        else
        {
            {
                mem.WriteU16(c.S2 + 28u, (ushort)(c.V1));
            }
            {
                c.V0 = 0xFFFFFC00u;
            }
            {
                mem.WriteU16(c.S2 + 30u, (ushort)(c.V0));
            }
            goto l_5084_2;
        }
        {
            mem.WriteU16(c.S2 + 30u, 0);
        }
    l_5084_2:
        {
            // +36 is (64 - parameter) & 15. For example, parameter 5 gives 59 & 15 = 11.
            c.V0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V1 = 0x00000040u;
        }
        {
            c.V1 = c.V1 - c.V0;
        }
        {
            c.V0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V1 = c.V1 & 15u;
        }
        {
            // +86 becomes 0x64 when parameter bit 0x100 is set, and 0x62 otherwise.
            c.V0 = c.V0 & 256u;
        }
        if (c.V0 == 0)
        {
            {
                mem.WriteU16(c.S2 + 36u, (ushort)(c.V1));
            }
        }
        else
        {
            {
                mem.WriteU16(c.S2 + 36u, (ushort)(c.V1));
            }
            {
                c.V0 = 0x00000064u;
            }
            goto l_5084_3;
        }
        {
            c.V0 = 0x00000062u;
        }
    l_5084_3:
        {
            mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
        }
        {
            c.A0 = 0x00000001u;
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14408u);
        }
        {
            c.A1 = 0x00000001u;
        }
        c.RA = 0x801B514Cu;
        // Calls the routine stored at 0x8003C7B8 with A0=1 and A1=1, and treats the low 16 bits of
        // the result as a signed index. A result of -1 sends the entity to 0x801B9DD4 through
        // l_5474_2.
        Dispatcher.Call(c, mem, c.V0);
        {
            c.V0 = c.V0 << 16;
        }
        {
            c.A0 = (uint)((int)c.V0 >> 16);
        }
        {
            c.V0 = 0xFFFFFFFFu;
        }
        if (c.A0 == c.V0)
        {
            {
                c.V0 = c.A0 << 1;
            }
            goto l_5474_2;
        }
        {
            // The index times 52 is built from shifts and adds: 2a+a = 3a, times 4 = 12a, plus a =
            // 13a, times 4 = 52a. Added to 0x80086FEC it gives a 52-byte record; for example,
            // index 2 gives 0x80087054.
            c.V0 = c.A0 << 1;
        }
        {
            c.V0 = c.V0 + c.A0;
        }
        {
            c.V0 = c.V0 << 2;
        }
        {
            c.V0 = c.V0 + c.A0;
        }
        {
            c.V0 = c.V0 << 2;
        }
        {
            c.V1 = 0x80080000u;
        }
        {
            c.V1 = c.V1 + 28652u;
        }
        {
            c.A1 = c.V0 + c.V1;
        }
        {
            c.V0 = mem.ReadU32(c.S2 + 52u);
        }
        {
            // The index is kept at +100 and the record address at +124, and bit 0x800000 is set in
            // the word at +52.
            mem.WriteU32(c.S2 + 100u, c.A0);
        }
        {
            c.A0 = mem.ReadU16(c.S2 + 2u);
        }
        {
            c.V1 = 0x00800000u;
        }
        {
            mem.WriteU32(c.S2 + 124u, c.A1);
        }
        {
            c.V0 = c.V0 | c.V1;
        }
        {
            mem.WriteU32(c.S2 + 52u, c.V0);
        }
        {
            // The record gets the entity's current x and y at +8 and +10, 10 at +50 and the +36
            // value at +38. l_52F0 and l_5474 later use record +8/+10 as the centre point.
            mem.WriteU16(c.A1 + 8u, (ushort)(c.A0));
        }
        {
            c.V0 = mem.ReadU16(c.S2 + 6u);
        }
        {
            mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 36u);
        }
        {
            c.V0 = 0x0000000Au;
        }
        {
            mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
        }
        {
            mem.WriteU16(c.A1 + 38u, (ushort)(c.V1));
        }
        {
            // Byte +132 and word +128 start at zero. The later blocks use the upper 16 bits of
            // +128 as the radius.
            mem.WriteU8(c.S2 + 132u, (byte)(0));
        }
        {
            mem.WriteU32(c.S2 + 128u, 0u);
        }
        goto l_5474_3;
    // Sets +22 to 0x804F on every pass and waits for byte +132 to become nonzero. Once it does,
    // the block arms the +156 countdown with 64 and advances the step.
    l_51C4:
        {
            c.V1 = mem.ReadU8(c.S2 + 132u);
        }
        {
            c.V0 = 0x0000804Fu;
        }
        if (c.V1 == 0)
        {
            {
                mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
            }
            goto l_5474_3;
        }
        {
            mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
        }
        {
            c.V0 = mem.ReadU16(c.S2 + 44u);
        }
        {
            c.V1 = 0x00000040u;
        }
        {
            mem.WriteU16(c.S2 + 156u, (ushort)(c.V1));
        }
        goto l_51E4_1;
    // Animation and countdown happen only when the low byte of the parameter is 1. Any other value
    // advances the step at once.
    l_51E4:
        {
            c.A0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V0 = 0x00000001u;
        }
        {
            c.V1 = c.A0 & 255u;
        }
        if (c.V1 != c.V0)
        {
            {
                c.V0 = c.A0 & 0x00000100u;
            }
        }
        else
        {
            {
                c.V0 = c.A0 & 0x00000100u;
            }
            {
                c.A0 = 0x80180000u;
            }
            {
                c.A0 = c.A0 + 1484u;
            }
            if (c.V0 != 0)
            {
                {
                    c.A0 = 0x80180000u;
                }
                {
                    c.A0 = c.A0 + 1492u;
                }
            }
            {
                c.A1 = c.S2;
            }
            c.RA = 0x801B5218u;
            AnimateEntity_bo4(c, mem);
            {
                c.V0 = 0x80040000u;
            }
            {
                // When the low four bits of the word at 0x8003C998 are zero, the routine stored at
                // 0x8003C7DC is called with 0x608. If that word counts up by one per frame, this
                // fires once in 16 frames.
                c.V0 = mem.ReadU32(c.V0 - 13928u);
            }
            {
                c.V0 = c.V0 & 0x0000000Fu;
            }
            if (c.V0 == 0)
            {
                {
                    c.V0 = 0x80040000u;
                }
                {
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                }
                {
                    c.A0 = 0x00000608u;
                }
                c.RA = 0x801B5244u;
                Dispatcher.Call(c, mem, c.V0);
            }
            {
                // +156 counts down from the 64 set by l_51C4, and reaching 0 advances the step.
                c.V0 = mem.ReadU16(c.S2 + 156u);
            }
            {
                c.V0 = c.V0 - 1u;
            }
            {
                mem.WriteU16(c.S2 + 156u, (ushort)(c.V0));
            }
            {
                c.V0 = c.V0 << 16;
            }
            if (c.V0 != 0)
            {
                goto l_5474_3;
            }
        }
        {
            c.V0 = mem.ReadU16(c.S2 + 44u);
        }
    l_51E4_1:
        {
            c.V0 = c.V0 + 1u;
        }
        {
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        }
        goto l_5474_3;
    // Runs only when bit 0 of the word at 0x8003C998 is clear. Each such pass increments +22, and
    // once it passes 0x8058 the block calls 0x8003C7DC's routine with 0x614, resets +22 to 0x804F
    // and advances the step. From 0x804F it takes ten increments to reach 0x8059.
    l_5274:
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 13928u);
        }
        {
            c.V0 = c.V0 & 1u;
        }
        if (c.V0 != 0)
        {
            goto l_5474_3;
        }
        {
            c.V0 = mem.ReadU16(c.S2 + 22u);
        }
        {
            c.V0 = c.V0 + 1u;
        }
        {
            mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 22u);
        }
        {
            c.V0 = 0x00008058u;
        }
        {
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        }
        if (c.V0 == 0)
        {
            goto l_5474_3;
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14372u);
        }
        {
            c.A0 = 0x00000614u;
        }
        c.RA = 0x801B52C4u;
        Dispatcher.Call(c, mem, c.V0);
        {
            c.V0 = mem.ReadU16(c.S2 + 44u);
        }
        {
            c.V1 = 0x0000804Fu;
        }
        {
            mem.WriteU16(c.S2 + 22u, (ushort)(c.V1));
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V0 = c.V0 + 1u;
        }
        {
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        }
        {
            c.V0 = 0x00000005u;
        }
        // Parameter 5 also sets byte +320 to 1 on the way out.
        if (c.V1 != c.V0)
        {
            {
                c.V0 = 0x00000001u;
            }
            goto l_5474_3;
        }
        {
            c.V0 = 0x00000001u;
        }
        {
            mem.WriteU8(c.S2 + 320u, (byte)(c.V0));
        }
        goto l_5474_3;
    // Orbits the entity around record +8/+10. The radius is the upper half of the word at +128,
    // rounded toward zero, and the angle is +30 minus 1024. x becomes centre + (rcos × radius) >>
    // 12 and y becomes centre + (rsin × radius) >> 12.
    l_52F0:
        {
            c.S1 = mem.ReadU32(c.S2 + 128u);
        }
        // Adding 0xFFFF to a negative value before the arithmetic shift makes the division round
        // toward zero. For example, -65537 becomes -2 and shifts to -1, where a plain shift would
        // give -2.
        if ((int)c.S1 >= 0)
        {
            {
                c.V0 = 0x0000FFFFu;
            }
        }
        else
        {
            {
                c.V0 = 0x0000FFFFu;
            }
            {
                c.S1 = c.S1 + c.V0;
            }
        }
        {
            c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
        }
        {
            c.S1 = (uint)((int)c.S1 >> 16);
        }
        {
            c.A0 = c.A0 - 1024u;
        }
        c.RA = 0x801B5314u;
        SoTN_main.rcos(c, mem);
        {
            // The product is kept in LO and shifted right by 12 as a signed value. For example,
            // radius 3 with rcos 4096 gives 12288 >> 12 = 3.
            t = (long)(int)c.V0 * (long)(int)c.S1;
        }
        {
            c.LO = (uint)t;
        }
        {
            c.HI = (uint)(t >> 32);
        }
        {
            c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
        }
        {
            c.A0 = c.A0 - 1024u;
        }
        {
            c.S0 = c.LO;
        }
        {
            c.S0 = (uint)((int)c.S0 >> 12);
        }
        c.RA = 0x801B5330u;
        SoTN_main.rsin(c, mem);
        {
            t = (long)(int)c.V0 * (long)(int)c.S1;
        }
        {
            c.LO = (uint)t;
        }
        {
            c.HI = (uint)(t >> 32);
        }
        {
            // The centre comes from the record address saved at +124 by l_5084. The new x and y
            // are stored as halfwords, so values beyond 16 bits wrap.
            c.A1 = mem.ReadU32(c.S2 + 124u);
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V0 = mem.ReadU16(c.A1 + 8u);
        }
        {
            c.V1 = c.V1 & 0x00000100u;
        }
        {
            c.S0 = c.S0 + c.V0;
        }
        {
            mem.WriteU16(c.S2 + 2u, (ushort)(c.S0));
        }
        {
            c.A0 = mem.ReadU16(c.A1 + 10u);
        }
        {
            c.V0 = c.LO;
        }
        {
            c.V0 = (uint)((int)c.V0 >> 12);
        }
        {
            c.V0 = c.V0 + c.A0;
        }
        {
            c.A0 = 0x80180000u;
        }
        {
            c.A0 = c.A0 + 1484u;
        }
        // Parameter bit 0x100 switches the animation data from 0x801805CC to 0x801805D4, as in
        // l_51E4.
        if (c.V1 == 0)
        {
            {
                mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            }
        }
        else
        {
            {
                mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            }
            {
                c.A0 = 0x80180000u;
            }
            {
                c.A0 = c.A0 + 1492u;
            }
        }
        {
            c.A1 = c.S2;
        }
        c.RA = 0x801B537Cu;
        AnimateEntity_bo4(c, mem);
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 13928u);
        }
        {
            c.V0 = c.V0 & 0x0000000Fu;
        }
        if (c.V0 == 0)
        {
            {
                c.V0 = 0x80040000u;
            }
            {
                c.V0 = mem.ReadU32(c.V0 - 14372u);
            }
            {
                c.A0 = 0x00000608u;
            }
            c.RA = 0x801B53A8u;
            Dispatcher.Call(c, mem, c.V0);
        }
        {
            // +136 is a speed added to +128 on each pass. The signed halfword from the table at
            // 0x801805A8, indexed by the parameter nibble, is added to it, or subtracted when bit
            // 0x100 is set, so the radius changes by a growing amount.
            c.V1 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V0 = c.V1 & 0x00000100u;
        }
        if (c.V0 == 0)
        {
            {
                c.V0 = c.V1 & 0x0000000Fu;
            }
        }
        else
        {
            {
                c.V0 = c.V1 & 0x0000000Fu;
            }
            {
                c.V0 = c.V0 << 1;
            }
            {
                c.At = 0x80180000u;
            }
            {
                c.At = c.At + c.V0;
            }
            {
                c.V1 = (uint)((short)mem.ReadU16(c.At + 1448u));
            }
            {
                c.V0 = mem.ReadU32(c.S2 + 136u);
            }
            {
                c.V0 = c.V0 - c.V1;
            }
            goto l_52F0_1;
        }
        {
            c.V0 = c.V0 << 1;
        }
        {
            c.At = 0x80180000u;
        }
        {
            c.At = c.At + c.V0;
        }
        {
            c.V0 = (uint)((short)mem.ReadU16(c.At + 1448u));
        }
        {
            c.V1 = mem.ReadU32(c.S2 + 136u);
        }
        {
            c.V0 = c.V0 + c.V1;
        }
    l_52F0_1:
        {
            mem.WriteU32(c.S2 + 136u, c.V0);
        }
        {
            c.V0 = mem.ReadU32(c.S2 + 128u);
        }
        {
            c.V1 = mem.ReadU32(c.S2 + 136u);
        }
        {
            c.V0 = c.V0 + c.V1;
        }
        {
            mem.WriteU32(c.S2 + 128u, c.V0);
        }
        // Magnitude check: when |+128| exceeds 0xC0000 (12 in the upper half), the block sets byte
        // +508 to 1 and advances the step. Parameter 5 also sets +320.
        if ((int)c.V0 < 0)
        {
            {
                c.V0 = 0x00000000u - c.V0;
            }
        }
        {
            c.V1 = 0x000C0000u;
        }
        {
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        }
        if (c.V1 == 0)
        {
            {
                c.A0 = 0x00000001u;
            }
        }
        else
        {
            {
                c.A0 = 0x00000001u;
            }
            {
                c.V0 = mem.ReadU16(c.S2 + 44u);
            }
            {
                c.V1 = mem.ReadU16(c.S2 + 48u);
            }
            {
                mem.WriteU8(c.S2 + 508u, (byte)(c.A0));
            }
            {
                c.V0 = c.V0 + 1u;
            }
            {
                mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
            }
            {
                c.V0 = 0x00000005u;
            }
            if (c.V1 == c.V0)
            {
                {
                    mem.WriteU8(c.S2 + 320u, (byte)(c.A0));
                }
            }
        }
        {
            // Byte +484 rises by 1 per pass while it is below 128, and after that it stays
            // unchanged.
            c.V0 = mem.ReadU8(c.S2 + 484u);
        }
        {
            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
        }
        if (c.V0 == 0)
        {
            goto l_5474_3;
        }
        {
            c.V0 = mem.ReadU8(c.S2 + 484u);
        }
        {
            c.V0 = c.V0 + 1u;
        }
        {
            mem.WriteU8(c.S2 + 484u, (byte)(c.V0));
        }
        goto l_5474_3;
    // Same orbit as l_52F0, but with animation data at 0x801805DC/0x801805E4, byte +484 rising by
    // 2 while below 128 (so it can stop at 128 or 129), and the angle at +30 turning each pass.
    l_5474:
        {
            c.V0 = mem.ReadU8(c.S2 + 484u);
        }
        {
            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
        }
        if (c.V0 != 0)
        {
            {
                c.V0 = mem.ReadU8(c.S2 + 484u);
            }
            {
                c.V0 = c.V0 + 2u;
            }
            {
                mem.WriteU8(c.S2 + 484u, (byte)(c.V0));
            }
        }
        {
            c.S1 = mem.ReadU32(c.S2 + 128u);
        }
        if ((int)c.S1 >= 0)
        {
            {
                c.V0 = 0x0000FFFFu;
            }
        }
        else
        {
            {
                c.V0 = 0x0000FFFFu;
            }
            {
                c.S1 = c.S1 + c.V0;
            }
        }
        {
            c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
        }
        {
            c.S1 = (uint)((int)c.S1 >> 16);
        }
        {
            c.A0 = c.A0 - 1024u;
        }
        c.RA = 0x801B54BCu;
        SoTN_main.rcos(c, mem);
        {
            t = (long)(int)c.V0 * (long)(int)c.S1;
        }
        {
            c.LO = (uint)t;
        }
        {
            c.HI = (uint)(t >> 32);
        }
        {
            c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
        }
        {
            c.A0 = c.A0 - 1024u;
        }
        {
            c.S0 = c.LO;
        }
        {
            c.S0 = (uint)((int)c.S0 >> 12);
        }
        c.RA = 0x801B54D8u;
        SoTN_main.rsin(c, mem);
        {
            t = (long)(int)c.V0 * (long)(int)c.S1;
        }
        {
            c.LO = (uint)t;
        }
        {
            c.HI = (uint)(t >> 32);
        }
        {
            c.A1 = mem.ReadU32(c.S2 + 124u);
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V0 = mem.ReadU16(c.A1 + 8u);
        }
        {
            c.V1 = c.V1 & 0x00000100u;
        }
        {
            c.S0 = c.S0 + c.V0;
        }
        {
            mem.WriteU16(c.S2 + 2u, (ushort)(c.S0));
        }
        {
            c.A0 = mem.ReadU16(c.A1 + 10u);
        }
        {
            c.V0 = c.LO;
        }
        {
            c.V0 = (uint)((int)c.V0 >> 12);
        }
        {
            c.V0 = c.V0 + c.A0;
        }
        {
            c.A0 = 0x80180000u;
        }
        {
            c.A0 = c.A0 + 1500u;
        }
        if (c.V1 == 0)
        {
            {
                mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            }
        }
        else
        {
            {
                mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            }
            {
                c.A0 = 0x80180000u;
            }
            {
                c.A0 = c.A0 + 1508u;
            }
        }
        {
            c.A1 = c.S2;
        }
        c.RA = 0x801B5524u;
        AnimateEntity_bo4(c, mem);
        {
            // The angle at +30 gains the halfword from the table at 0x801805B4 for the parameter
            // nibble. The +136 speed is then updated from 0x801805A8 exactly as in l_52F0.
            c.V0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V1 = mem.ReadU16(c.S2 + 30u);
        }
        {
            c.V0 = c.V0 & 0x0000000Fu;
        }
        {
            c.V0 = c.V0 << 1;
        }
        {
            c.At = 0x80180000u;
        }
        {
            c.At = c.At + c.V0;
        }
        {
            c.V0 = mem.ReadU16(c.At + 1460u);
        }
        {
            c.A0 = mem.ReadU16(c.S2 + 48u);
        }
        {
            c.V1 = c.V1 + c.V0;
        }
        {
            c.V0 = c.A0 & 0x00000100u;
        }
        if (c.V0 == 0)
        {
            {
                mem.WriteU16(c.S2 + 30u, (ushort)(c.V1));
            }
        }
        else
        {
            {
                mem.WriteU16(c.S2 + 30u, (ushort)(c.V1));
            }
            {
                c.V0 = c.A0 & 0x0000000Fu;
            }
            {
                c.V0 = c.V0 << 1;
            }
            {
                c.At = 0x80180000u;
            }
            {
                c.At = c.At + c.V0;
            }
            {
                c.V1 = (uint)((short)mem.ReadU16(c.At + 1448u));
            }
            {
                c.V0 = mem.ReadU32(c.S2 + 136u);
            }
            {
                c.V0 = c.V0 - c.V1;
            }
            goto l_5474_1;
        }
        {
            c.V0 = c.A0 & 0x0000000Fu;
        }
        {
            c.V0 = c.V0 << 1;
        }
        {
            c.At = 0x80180000u;
        }
        {
            c.At = c.At + c.V0;
        }
        {
            c.V0 = (uint)((short)mem.ReadU16(c.At + 1448u));
        }
        {
            c.V1 = mem.ReadU32(c.S2 + 136u);
        }
        {
            c.V0 = c.V0 + c.V1;
        }
    l_5474_1:
        {
            mem.WriteU32(c.S2 + 136u, c.V0);
        }
        {
            c.V0 = mem.ReadU32(c.S2 + 128u);
        }
        {
            c.V1 = mem.ReadU32(c.S2 + 136u);
        }
        {
            c.V0 = c.V0 + c.V1;
        }
        {
            // This test is signed, not absolute: when +128 exceeds 0x400000 (64 in the upper half)
            // the entity goes to 0x801B9DD4. A large negative value never triggers it.
            c.V1 = 0x00400000u;
        }
        {
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        }
        if (c.V1 == 0)
        {
            {
                mem.WriteU32(c.S2 + 128u, c.V0);
            }
            goto l_5474_3;
        }
        {
            mem.WriteU32(c.S2 + 128u, c.V0);
        }
    // Passes the entity in A0 to 0x801B9DD4. This label is reached from l_5084 when no record
    // index was returned, and from l_5474 when the radius limit is passed.
    l_5474_2:
        {
            c.A0 = c.S2;
        }
        c.RA = 0x801B55C0u;
        Dispatcher.Call(c, mem, 0x801B9DD4u);
    // Exit for the S2 group. It restores RA from SP+28 and S0–S2 from SP+16..24, then pops 0x20
    // bytes.
    l_5474_3:
        {
            c.RA = mem.ReadU32(c.SP + 28u);
        }
        {
            c.S2 = mem.ReadU32(c.SP + 24u);
        }
        {
            c.S1 = mem.ReadU32(c.SP + 20u);
        }
        {
            c.S0 = mem.ReadU32(c.SP + 16u);
        }
        c.SP += 0x20;
        return;
    // The remaining labels work on the entity in S3 and leave through l_5C98_1, which reloads RA,
    // FP and S0–S7 from a 0x38-byte frame. This block only initialises the entity from 0x801803D4.
    l_57D0:
        {
            c.A0 = 0x80180000u;
        }
        {
            c.A0 = c.A0 + 980u;
        }
        c.RA = 0x801B57E0u;
        InitializeEntity_bo4(c, mem);
        goto l_5C98_1;
    // Waits for byte +132. When it is nonzero, the block clears it and advances the step.
    l_57E8:
        {
            c.V0 = mem.ReadU8(c.S3 + 132u);
        }
        if (c.V0 == 0)
        {
            goto l_5C98_1;
        }
        {
            c.V0 = mem.ReadU16(c.S3 + 44u);
        }
        {
            mem.WriteU8(c.S3 + 132u, (byte)(0));
        }
        goto l_59B4_2;
    // Asks the routine stored at 0x8003C7E0 (A0=0x11, A1=0x30) for a record index. A result of -1
    // hands the entity to 0x801B9DD4 with the step unchanged; otherwise the 52-byte record is
    // attached as in l_5084 and the chain it heads is initialised.
    l_5804:
        {
            c.A0 = 0x00000011u;
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14368u);
        }
        {
            c.A1 = 0x00000030u;
        }
        c.RA = 0x801B581Cu;
        Dispatcher.Call(c, mem, c.V0);
        {
            c.V0 = c.V0 << 16;
        }
        {
            c.A0 = (uint)((int)c.V0 >> 16);
        }
        {
            c.V0 = 0xFFFFFFFFu;
        }
        if (c.A0 == c.V0)
        {
            {
                c.V0 = c.A0 << 1;
            }
        }
        else
        {
            {
                c.V0 = c.A0 << 1;
            }
            {
                c.V0 = c.V0 + c.A0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.A0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V1 = 0x80080000u;
            }
            {
                c.V1 = c.V1 + 28652u;
            }
            {
                c.S2 = c.V0 + c.V1;
            }
            {
                c.V0 = mem.ReadU32(c.S3 + 52u);
            }
            {
                c.V1 = 0x00800000u;
            }
            {
                mem.WriteU32(c.S3 + 100u, c.A0);
            }
            {
                mem.WriteU32(c.S3 + 124u, c.S2);
            }
            {
                c.V0 = c.V0 | c.V1;
            }
            if (c.S2 == 0)
            {
                {
                    mem.WriteU32(c.S3 + 52u, c.V0);
                }
            }
            else
            {
                {
                    mem.WriteU32(c.S3 + 52u, c.V0);
                }
                {
                    // Each node in the chain is linked through the word at offset 0, and the chain
                    // ends at a zero link. Every node gets 8 in bytes +4..+6, 0xD0 at +38 and 0x33
                    // at +50, and S0 is left on the last node.
                    c.V0 = 0x00000008u;
                }
                {
                    c.A0 = 0x000000D0u;
                }
                {
                    c.V1 = 0x00000033u;
                }
                // Enter do-while loop
                do
                {
                    Interrupts.Poll(c, mem);
                    {
                        c.S0 = c.S2;
                    }
                    {
                        mem.WriteU8(c.S2 + 6u, (byte)(c.V0));
                    }
                    {
                        mem.WriteU8(c.S2 + 5u, (byte)(c.V0));
                    }
                    {
                        mem.WriteU8(c.S2 + 4u, (byte)(c.V0));
                    }
                    {
                        mem.WriteU16(c.S2 + 38u, (ushort)(c.A0));
                    }
                    {
                        mem.WriteU16(c.S2 + 50u, (ushort)(c.V1));
                    }
                    {
                        c.S2 = mem.ReadU32(c.S2);
                    }
                }
                while (c.S2 != 0);
            }
            {
                // Here +128 receives the tail node's address rather than a radius. l_58B4, l_59B4
                // and l_5A64 read it back.
                mem.WriteU32(c.S3 + 128u, c.S0);
            }
            goto l_59B4_1;
        }
        {
            c.A0 = c.S3;
        }
        c.RA = 0x801B58ACu;
        Dispatcher.Call(c, mem, 0x801B9DD4u);
        goto l_5C98_1;
    // Lays the chain out as a trail. The upper half of the word 60 bytes before the entity,
    // rounded toward zero and made non-negative, becomes the offset A2 that shifts every node
    // left. For example, 0x58000 gives A2 = 5.
    l_58B4:
        {
            c.V1 = mem.ReadU32(c.S3 - 60u);
        }
        if ((int)c.V1 >= 0)
        {
            {
                c.V0 = (uint)((int)c.V1 >> 16);
            }
        }
        else
        {
            {
                c.V0 = (uint)((int)c.V1 >> 16);
            }
            {
                c.V0 = 0x0000FFFFu;
            }
            {
                c.V1 = c.V1 + c.V0;
            }
            {
                c.V0 = (uint)((int)c.V1 >> 16);
            }
        }
        if ((int)c.V0 >= 0)
        {
            {
                c.A2 = c.V0;
            }
        }
        else
        {
            {
                c.A2 = c.V0;
            }
            {
                c.A2 = 0x00000000u - c.V0;
            }
        }
        // For each node i in 0..31: +8 = x - A2 + (i - 32) and +10 = y - 40 + (i - 32). Byte +12
        // starts at 2·A2 + 64 and byte +13 at 0x94, both dropping by 2 per node; with A2 = 5 the
        // first node gets 74 and 0x94.
        c.S0 = 0x00000000u;
        c.A1 = 0xFFFFFF94u;
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 15);
        c.A0 = c.V0 + 64u;
        c.S2 = mem.ReadU32(c.S3 + 124u);
        c.V0 = mem.ReadU16(c.S3 + 6u);
        c.T1 = mem.ReadU16(c.S3 + 2u);
        c.A3 = c.V0 - 40u;
        c.T0 = c.T1 - c.A2;
        // Enter do-while loop
        do
        {
            // Expects the chain to hold at least 32 nodes, since the loop follows the link 32
            // times without a zero test.
            Interrupts.Poll(c, mem);
            {
                mem.WriteU8(c.S2 + 13u, (byte)(c.A1));
            }
            {
                c.A1 = c.A1 - 2u;
            }
            {
                mem.WriteU8(c.S2 + 12u, (byte)(c.A0));
            }
            {
                c.V0 = c.S0 - 32u;
            }
            {
                c.S0 = c.S0 + 1u;
            }
            {
                c.V1 = c.T0 + c.V0;
            }
            {
                c.V0 = c.A3 + c.V0;
            }
            {
                mem.WriteU16(c.S2 + 10u, (ushort)(c.V0));
            }
            {
                c.V0 = (uint)((int)c.S0 < 32 ? 1 : 0);
            }
            {
                mem.WriteU16(c.S2 + 8u, (ushort)(c.V1));
            }
            {
                c.S2 = mem.ReadU32(c.S2);
            }
            if (c.V0 == 0)
            {
                break;
            }
            {
                c.A0 = c.A0 - 2u;
            }
        }
        while (true);
        {
            c.A0 = c.A0 - 2u;
        }
        // Any nodes after the 32nd all sit at (x - A2, y - 40), with byte +12 = 2·A2 and byte +13
        // = 0x54.
        if (c.S2 == 0)
        {
            {
                c.V0 = c.A2 << 16;
            }
        }
        else
        {
            {
                c.V0 = c.A2 << 16;
            }
            {
                c.V1 = c.T1 - c.A2;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 15);
            }
            {
                c.A0 = 0x00000054u;
            }
            // Enter do-while loop
            do
            {
                Interrupts.Poll(c, mem);
                {
                    mem.WriteU16(c.S2 + 8u, (ushort)(c.V1));
                }
                {
                    mem.WriteU16(c.S2 + 10u, (ushort)(c.A3));
                }
                {
                    mem.WriteU8(c.S2 + 12u, (byte)(c.V0));
                }
                {
                    mem.WriteU8(c.S2 + 13u, (byte)(c.A0));
                }
                {
                    c.S2 = mem.ReadU32(c.S2);
                }
            }
            while (c.S2 != 0);
        }
        {
            // When byte +132 is set, the tail node is zeroed at +8/+10 and gets 0xFF at +12/+13.
            // Its bytes +4..+6 climb by 8 per pass: from the 8 set in l_5804 they reach 248 after
            // 30 passes, and the next pass sets +320 and advances the step.
            c.V0 = mem.ReadU8(c.S3 + 132u);
        }
        {
            c.S0 = mem.ReadU32(c.S3 + 128u);
        }
        if (c.V0 == 0)
        {
            {
                c.V1 = 0x000000FFu;
            }
            goto l_5C98_1;
        }
        {
            c.V1 = 0x000000FFu;
        }
        {
            c.V0 = mem.ReadU8(c.S0 + 4u);
        }
        {
            mem.WriteU16(c.S0 + 8u, (ushort)(0));
        }
        {
            mem.WriteU16(c.S0 + 10u, (ushort)(0));
        }
        {
            mem.WriteU8(c.S0 + 12u, (byte)(c.V1));
        }
        {
            c.V0 = (uint)(c.V0 < 248u ? 1 : 0);
        }
        if (c.V0 == 0)
        {
            {
                mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
            }
        }
        else
        {
            {
                mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
            }
            {
                c.V0 = mem.ReadU8(c.S0 + 4u);
            }
            {
                c.V0 = c.V0 + 8u;
            }
            goto l_5A64_1;
        }
        {
            c.V0 = mem.ReadU16(c.S3 + 44u);
        }
        {
            c.V1 = 0x00000001u;
        }
        {
            mem.WriteU8(c.S3 + 320u, (byte)(c.V1));
        }
        goto l_59B4_2;
    // Prepares the chain for the next phase. The head gets 1 at +7, 0xFF at +4..+6 and 0x40 at
    // +38; every later node gets 8 at +50, and then the tail's +50 is overwritten with 0x31.
    l_59B4:
        {
            c.S2 = mem.ReadU32(c.S3 + 124u);
        }
        {
            c.V0 = 0x00000001u;
        }
        {
            mem.WriteU8(c.S2 + 7u, (byte)(c.V0));
        }
        {
            c.V0 = 0x000000FFu;
        }
        {
            mem.WriteU8(c.S2 + 5u, (byte)(c.V0));
        }
        {
            mem.WriteU8(c.S2 + 6u, (byte)(c.V0));
        }
        {
            mem.WriteU8(c.S2 + 4u, (byte)(c.V0));
        }
        {
            c.V0 = 0x00000040u;
        }
        {
            mem.WriteU16(c.S2 + 38u, (ushort)(c.V0));
        }
        {
            c.S2 = mem.ReadU32(c.S2);
        }
        if (c.S2 == 0)
        {
            {
                c.V0 = 0x00000008u;
            }
        }
        else
        {
            {
                c.V0 = 0x00000008u;
            }
            // Enter do-while loop
            do
            {
                Interrupts.Poll(c, mem);
                {
                    mem.WriteU16(c.S2 + 50u, (ushort)(c.V0));
                }
                {
                    c.S2 = mem.ReadU32(c.S2);
                }
            }
            while (c.S2 != 0);
        }
        {
            // Creates a type-0x16 child through 0x801B90A8, passing the object at 0x800762D8 as
            // the slot argument. It then calls the routines stored at 0x8003C840 (2, 2) and
            // 0x8003C7DC (0x7CC), sets +320 and advances the step.
            c.A0 = 0x00000016u;
        }
        {
            c.A1 = c.S3;
        }
        {
            c.V0 = 0x00000031u;
        }
        {
            c.S2 = mem.ReadU32(c.S3 + 128u);
        }
        {
            c.A2 = 0x80070000u;
        }
        {
            c.A2 = c.A2 + 25304u;
        }
        {
            mem.WriteU16(c.S2 + 50u, (ushort)(c.V0));
        }
        c.RA = 0x801B5A1Cu;
        Dispatcher.Call(c, mem, 0x801B90A8u);
        {
            c.A0 = 0x00000002u;
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14272u);
        }
        {
            c.A1 = 0x00000002u;
        }
        c.RA = 0x801B5A34u;
        Dispatcher.Call(c, mem, c.V0);
        {
            c.V0 = 0x00000001u;
        }
        {
            mem.WriteU8(c.S3 + 320u, (byte)(c.V0));
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14372u);
        }
        {
            c.A0 = 0x000007CCu;
        }
        c.RA = 0x801B5A50u;
        Dispatcher.Call(c, mem, c.V0);
    // Step advance for the S3 group. l_59B4_1 reloads the step, and l_59B4_2 adds one to V0 and
    // stores it.
    l_59B4_1:
        {
            c.V0 = mem.ReadU16(c.S3 + 44u);
        }
    l_59B4_2:
        {
            c.V0 = c.V0 + 1u;
        }
        {
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
        }
        goto l_5C98_1;
    // Fades the tail node. While its byte +4 is 9 or more, adding 248 wraps in the byte store to
    // subtract 8 (for example, 240 becomes 232), and the result is copied to +5 and +6.
    l_5A64:
        {
            c.S0 = mem.ReadU32(c.S3 + 128u);
        }
        {
            c.V0 = mem.ReadU8(c.S0 + 4u);
        }
        {
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
        }
        if (c.V0 != 0)
        {
            goto l_5A64_2;
        }
        {
            c.V0 = mem.ReadU8(c.S0 + 4u);
        }
        {
            c.V0 = c.V0 + 248u;
        }
    l_5A64_1:
        {
            mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
        }
        {
            mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
        }
        {
            mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
        }
        goto l_5C98_1;
    l_5A64_2:
        {
            // At 8 or less, the block passes the stored index at +100 to the routine whose address
            // is at 0x8003C7B4. It then asks 0x8003C7E0 for a new index with A0=4 and A1=0x10; -1
            // ends the pass with the step unchanged.
            c.A0 = mem.ReadU32(c.S3 + 100u);
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14412u);
        }
        c.RA = 0x801B5AB4u;
        Dispatcher.Call(c, mem, c.V0);
        {
            c.A0 = 0x00000004u;
        }
        {
            c.V0 = 0x80040000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 - 14368u);
        }
        {
            c.A1 = 0x00000010u;
        }
        c.RA = 0x801B5ACCu;
        Dispatcher.Call(c, mem, c.V0);
        {
            c.V0 = c.V0 << 16;
        }
        {
            c.A0 = (uint)((int)c.V0 >> 16);
        }
        {
            c.V0 = 0xFFFFFFFFu;
        }
        if (c.A0 == c.V0)
        {
            {
                c.V0 = c.A0 << 1;
            }
            goto l_5C98_1;
        }
        {
            c.V0 = c.A0 << 1;
        }
        {
            c.V0 = c.V0 + c.A0;
        }
        {
            c.V0 = c.V0 << 2;
        }
        {
            c.V0 = c.V0 + c.A0;
        }
        {
            c.V0 = c.V0 << 2;
        }
        {
            c.V1 = 0x80080000u;
        }
        {
            c.V1 = c.V1 + 28652u;
        }
        {
            c.S2 = c.V0 + c.V1;
        }
        {
            // S0 counts 16 nodes, and S1 = S0 << 8 is the angle. FP holds -32, and S5/S4 (copied
            // to S7/S6) are the entity's signed x and y.
            c.S0 = 0x00000000u;
        }
        {
            c.FP = 0xFFFFFFE0u;
        }
        {
            c.S5 = (uint)((short)mem.ReadU16(c.S3 + 2u));
        }
        {
            c.S4 = (uint)((short)mem.ReadU16(c.S3 + 6u));
        }
        {
            c.V0 = mem.ReadU32(c.S3 + 52u);
        }
        {
            c.V1 = 0x00800000u;
        }
        {
            mem.WriteU32(c.S3 + 100u, c.A0);
        }
        {
            mem.WriteU32(c.S3 + 124u, c.S2);
        }
        {
            c.S7 = c.S5;
        }
        {
            c.S6 = c.S4;
        }
        {
            c.V0 = c.V0 | c.V1;
        }
        {
            mem.WriteU32(c.S3 + 52u, c.V0);
        }
        {
            c.S1 = c.S0 << 8;
        }
        // Enter do-while loop
        do
        {
            // For node i, the angles i·256 and (i+1)·256 give two rim points. +8/+10 and +20/+22
            // get x + (rcos << 2 >> 8) and y - (rsin << 2 >> 8), which is the value divided by 64,
            // so 4096 puts a point 64 units out. Over 16 nodes the angle steps from 0 to 4096.
            Interrupts.Poll(c, mem);
            {
                c.A0 = c.S1;
            }
            c.RA = 0x801B5B38u;
            SoTN_main.rcos(c, mem);
            {
                c.A0 = c.S1;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                c.V0 = c.S5 + c.V0;
            }
            {
                mem.WriteU16(c.S2 + 8u, (ushort)(c.V0));
            }
            c.RA = 0x801B5B50u;
            SoTN_main.rsin(c, mem);
            {
                c.A0 = c.S1;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                c.V0 = c.S4 - c.V0;
            }
            {
                mem.WriteU16(c.S2 + 10u, (ushort)(c.V0));
            }
            c.RA = 0x801B5B68u;
            SoTN_main.rcos(c, mem);
            {
                c.A0 = c.S1;
            }
            {
                // Bytes +12 and +24 get ((rcos >> 4) × 30 >> 8) + 32, and bytes +13 and +25 get
                // -32 minus the matching sine term. For example, rcos 4096 gives 256 × 30 = 7680,
                // and 7680 >> 8 = 30, so 62; rsin 0 gives 0xE0.
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V1 = c.V0 << 4;
            }
            {
                c.V1 = c.V1 - c.V0;
            }
            {
                c.V1 = c.V1 << 1;
            }
            {
                c.V1 = (uint)((int)c.V1 >> 8);
            }
            {
                c.V1 = c.V1 + 32u;
            }
            {
                mem.WriteU8(c.S2 + 12u, (byte)(c.V1));
            }
            c.RA = 0x801B5B8Cu;
            SoTN_main.rsin(c, mem);
            {
                c.S0 = c.S0 + 1u;
            }
            {
                c.S1 = c.S0 << 8;
            }
            {
                c.A0 = c.S1;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V1 = c.V0 << 4;
            }
            {
                c.V1 = c.V1 - c.V0;
            }
            {
                c.V1 = c.V1 << 1;
            }
            {
                c.V1 = (uint)((int)c.V1 >> 8);
            }
            {
                c.V1 = c.FP - c.V1;
            }
            {
                mem.WriteU8(c.S2 + 13u, (byte)(c.V1));
            }
            c.RA = 0x801B5BB8u;
            SoTN_main.rcos(c, mem);
            {
                c.A0 = c.S1;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                c.V0 = c.S5 + c.V0;
            }
            {
                mem.WriteU16(c.S2 + 20u, (ushort)(c.V0));
            }
            c.RA = 0x801B5BD0u;
            SoTN_main.rsin(c, mem);
            {
                c.A0 = c.S1;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                c.V0 = c.S4 - c.V0;
            }
            {
                mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
            }
            c.RA = 0x801B5BE8u;
            SoTN_main.rcos(c, mem);
            {
                c.A0 = c.S1;
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V1 = c.V0 << 4;
            }
            {
                c.V1 = c.V1 - c.V0;
            }
            {
                c.V1 = c.V1 << 1;
            }
            {
                c.V1 = (uint)((int)c.V1 >> 8);
            }
            {
                c.V1 = c.V1 + 32u;
            }
            {
                mem.WriteU8(c.S2 + 24u, (byte)(c.V1));
            }
            c.RA = 0x801B5C0Cu;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V1 = c.V0 << 4;
            }
            {
                c.V1 = c.V1 - c.V0;
            }
            {
                c.V1 = c.V1 << 1;
            }
            {
                c.V1 = (uint)((int)c.V1 >> 8);
            }
            {
                c.V1 = c.FP - c.V1;
            }
            {
                // Fixed fields on every node: +36/+48 get 0x20, +37/+49 get 0xE0, +26 gets 0x1A,
                // +14 gets 0x15F, +38 gets 0x40 and +50 gets 0x406, with the entity position
                // written at +32/+34 and +44/+46.
                c.V0 = 0x00000020u;
            }
            {
                mem.WriteU8(c.S2 + 48u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 36u, (byte)(c.V0));
            }
            {
                c.V0 = 0x000000E0u;
            }
            {
                mem.WriteU8(c.S2 + 49u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 37u, (byte)(c.V0));
            }
            {
                c.V0 = 0x0000001Au;
            }
            {
                mem.WriteU16(c.S2 + 26u, (ushort)(c.V0));
            }
            {
                c.V0 = 0x0000015Fu;
            }
            {
                mem.WriteU16(c.S2 + 14u, (ushort)(c.V0));
            }
            {
                c.V0 = 0x00000040u;
            }
            {
                mem.WriteU16(c.S2 + 38u, (ushort)(c.V0));
            }
            {
                c.V0 = 0x00000406u;
            }
            {
                mem.WriteU16(c.S2 + 50u, (ushort)(c.V0));
            }
            {
                // The loop follows the link 16 times without a zero test, so the new chain must
                // have at least 16 nodes.
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
            }
            {
                mem.WriteU8(c.S2 + 25u, (byte)(c.V1));
            }
            {
                mem.WriteU16(c.S2 + 46u, (ushort)(c.S6));
            }
            {
                mem.WriteU16(c.S2 + 34u, (ushort)(c.S6));
            }
            {
                mem.WriteU16(c.S2 + 44u, (ushort)(c.S7));
            }
            {
                mem.WriteU16(c.S2 + 32u, (ushort)(c.S7));
            }
            {
                c.S2 = mem.ReadU32(c.S2);
            }
            if (c.V0 == 0)
            {
                break;
            }
            {
                c.S1 = c.S0 << 8;
            }
        }
        while (true);
        {
            c.S1 = c.S0 << 8;
        }
        {
            // Sets the word at 0x801D3104 to 0x100 and advances the step, then falls into l_5C98.
            c.V0 = mem.ReadU16(c.S3 + 44u);
        }
        {
            c.V1 = 0x00000100u;
        }
        {
            c.At = 0x801D0000u;
        }
        {
            mem.WriteU32(c.At + 12548u, c.V1);
        }
        {
            c.V0 = c.V0 + 1u;
        }
        {
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
        }
    // Per-pass pulse. The phase word at 0x801D3108 gains 16. From it, a level of (rsin >> 8) + 208
    // goes to 0x801D310C and a scale of (rcos >> 8) + 208 goes to 0x801D3104; for example, rsin
    // 4096 gives 16 + 208 = 224.
    l_5C98:
        {
            c.A0 = 0x801D0000u;
        }
        {
            c.A0 = mem.ReadU32(c.A0 + 12552u);
        }
        {
            c.A0 = c.A0 + 16u;
        }
        {
            c.At = 0x801D0000u;
        }
        {
            mem.WriteU32(c.At + 12552u, c.A0);
        }
        c.RA = 0x801B5CB8u;
        SoTN_main.rsin(c, mem);
        {
            c.V0 = (uint)((int)c.V0 >> 8);
        }
        {
            c.V0 = c.V0 + 208u;
        }
        {
            c.At = 0x801D0000u;
        }
        {
            mem.WriteU32(c.At + 12556u, c.V0);
        }
        // The level is clamped in place: below 0 becomes 0, and 256 or more becomes 255.
        if ((int)c.V0 < 0)
        {
            {
                c.At = 0x801D0000u;
            }
            {
                mem.WriteU32(c.At + 12556u, 0u);
            }
        }
        {
            c.V0 = 0x801D0000u;
        }
        {
            c.V0 = mem.ReadU32(c.V0 + 12556u);
        }
        {
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        }
        if (c.V0 == 0)
        {
            {
                c.V0 = 0x000000FFu;
            }
            {
                c.At = 0x801D0000u;
            }
            {
                mem.WriteU32(c.At + 12556u, c.V0);
            }
        }
        {
            c.A0 = 0x801D0000u;
        }
        {
            c.A0 = mem.ReadU32(c.A0 + 12552u);
        }
        {
            // S4 points to a 16-word table of per-node phases at 0x801805EC. S0 runs from 0 to 15
            // along the chain headed at +124.
            c.S4 = 0x80180000u;
        }
        {
            c.S4 = c.S4 + 1516u;
        }
        {
            c.S0 = 0x00000000u;
        }
        c.RA = 0x801B5D14u;
        SoTN_main.rcos(c, mem);
        {
            c.V0 = (uint)((int)c.V0 >> 8);
        }
        {
            c.S2 = mem.ReadU32(c.S3 + 124u);
        }
        {
            c.V0 = c.V0 + 208u;
        }
        {
            c.At = 0x801D0000u;
        }
        {
            mem.WriteU32(c.At + 12548u, c.V0);
        }
        // Enter do-while loop
        do
        {
            Interrupts.Poll(c, mem);
            // Each index i+k is reduced mod 16 using division that rounds toward zero, adding 15
            // for negatives. With i ≥ 0 this is plain (i+k) mod 16; for example, i = 13 and k = 5
            // give entry 2.
            if ((int)c.S0 >= 0)
            {
                {
                    c.V0 = c.S0;
                }
            }
            else
            {
                {
                    c.V0 = c.S0;
                }
                {
                    c.V0 = c.S0 + 15u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V0 = c.V0 << 4;
            }
            {
                c.V0 = c.S0 - c.V0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.S4;
            }
            {
                // Each byte is ((rsin(table[j]) + 4096) >> 6) × scale >> 8, rounded toward zero.
                // For example, rsin 0 gives 64, and with scale 208 that is 13312 >> 8 = 52.
                c.A0 = mem.ReadU32(c.V0);
            }
            c.RA = 0x801B5D54u;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = c.V0 + 4096u;
            }
            {
                c.V1 = 0x801D0000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12548u);
            }
            {
                c.V0 = (uint)((int)c.V0 >> 6);
            }
            {
                u = (long)(int)c.V0 * (long)(int)c.V1;
            }
            {
                c.LO = (uint)u;
            }
            {
                c.HI = (uint)(u >> 32);
            }
            {
                c.V0 = c.LO;
            }
            if ((int)c.V0 >= 0)
            {
                {
                    c.V1 = c.S0 + 5u;
                }
            }
            else
            {
                {
                    c.V1 = c.S0 + 5u;
                }
                {
                    c.V0 = c.V0 + 255u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                // Entries i, i+5 and i+10 feed bytes +4, +5 and +6, and entries i+1, i+6 and i+11
                // feed +16, +17 and +18, so neighbouring nodes share shifted phases.
                mem.WriteU8(c.S2 + 4u, (byte)(c.V0));
            }
            if ((int)c.V1 >= 0)
            {
                {
                    c.V0 = c.V1;
                }
            }
            else
            {
                {
                    c.V0 = c.V1;
                }
                {
                    c.V0 = c.S0 + 20u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V0 = c.V0 << 4;
            }
            {
                c.V0 = c.V1 - c.V0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.S4;
            }
            {
                c.A0 = mem.ReadU32(c.V0);
            }
            c.RA = 0x801B5DACu;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = c.V0 + 4096u;
            }
            {
                c.V1 = 0x801D0000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12548u);
            }
            {
                c.V0 = (uint)((int)c.V0 >> 6);
            }
            {
                u = (long)(int)c.V0 * (long)(int)c.V1;
            }
            {
                c.LO = (uint)u;
            }
            {
                c.HI = (uint)(u >> 32);
            }
            {
                c.V0 = c.LO;
            }
            if ((int)c.V0 >= 0)
            {
                {
                    c.V1 = c.S0 + 10u;
                }
            }
            else
            {
                {
                    c.V1 = c.S0 + 10u;
                }
                {
                    c.V0 = c.V0 + 255u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                mem.WriteU8(c.S2 + 5u, (byte)(c.V0));
            }
            if ((int)c.V1 >= 0)
            {
                {
                    c.V0 = c.V1;
                }
            }
            else
            {
                {
                    c.V0 = c.V1;
                }
                {
                    c.V0 = c.S0 + 25u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V0 = c.V0 << 4;
            }
            {
                c.V0 = c.V1 - c.V0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.S4;
            }
            {
                c.A0 = mem.ReadU32(c.V0);
            }
            c.RA = 0x801B5E04u;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = c.V0 + 4096u;
            }
            {
                c.V1 = 0x801D0000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12548u);
            }
            {
                c.V0 = (uint)((int)c.V0 >> 6);
            }
            {
                u = (long)(int)c.V0 * (long)(int)c.V1;
            }
            {
                c.LO = (uint)u;
            }
            {
                c.HI = (uint)(u >> 32);
            }
            {
                c.V0 = c.LO;
            }
            if ((int)c.V0 >= 0)
            {
                {
                    c.S1 = c.S0 + 1u;
                }
            }
            else
            {
                {
                    c.S1 = c.S0 + 1u;
                }
                {
                    c.V0 = c.V0 + 255u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                mem.WriteU8(c.S2 + 6u, (byte)(c.V0));
            }
            if ((int)c.S1 >= 0)
            {
                {
                    c.V0 = c.S1;
                }
            }
            else
            {
                {
                    c.V0 = c.S1;
                }
                {
                    c.V0 = c.S0 + 16u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V0 = c.V0 << 4;
            }
            {
                c.V0 = c.S1 - c.V0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.S4;
            }
            {
                c.A0 = mem.ReadU32(c.V0);
            }
            c.RA = 0x801B5E5Cu;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = c.V0 + 4096u;
            }
            {
                c.V1 = 0x801D0000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12548u);
            }
            {
                c.V0 = (uint)((int)c.V0 >> 6);
            }
            {
                u = (long)(int)c.V0 * (long)(int)c.V1;
            }
            {
                c.LO = (uint)u;
            }
            {
                c.HI = (uint)(u >> 32);
            }
            {
                c.V0 = c.LO;
            }
            if ((int)c.V0 >= 0)
            {
                {
                    c.V1 = c.S0 + 6u;
                }
            }
            else
            {
                {
                    c.V1 = c.S0 + 6u;
                }
                {
                    c.V0 = c.V0 + 255u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                mem.WriteU8(c.S2 + 16u, (byte)(c.V0));
            }
            if ((int)c.V1 >= 0)
            {
                {
                    c.V0 = c.V1;
                }
            }
            else
            {
                {
                    c.V0 = c.V1;
                }
                {
                    c.V0 = c.S0 + 21u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V0 = c.V0 << 4;
            }
            {
                c.V0 = c.V1 - c.V0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.S4;
            }
            {
                c.A0 = mem.ReadU32(c.V0);
            }
            c.RA = 0x801B5EB4u;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = c.V0 + 4096u;
            }
            {
                c.V1 = 0x801D0000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12548u);
            }
            {
                c.V0 = (uint)((int)c.V0 >> 6);
            }
            {
                u = (long)(int)c.V0 * (long)(int)c.V1;
            }
            {
                c.LO = (uint)u;
            }
            {
                c.HI = (uint)(u >> 32);
            }
            {
                c.V0 = c.LO;
            }
            if ((int)c.V0 >= 0)
            {
                {
                    c.V1 = c.S0 + 11u;
                }
            }
            else
            {
                {
                    c.V1 = c.S0 + 11u;
                }
                {
                    c.V0 = c.V0 + 255u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                mem.WriteU8(c.S2 + 17u, (byte)(c.V0));
            }
            if ((int)c.V1 >= 0)
            {
                {
                    c.V0 = c.V1;
                }
            }
            else
            {
                {
                    c.V0 = c.V1;
                }
                {
                    c.V0 = c.S0 + 26u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 4);
            }
            {
                c.V0 = c.V0 << 4;
            }
            {
                c.V0 = c.V1 - c.V0;
            }
            {
                c.V0 = c.V0 << 2;
            }
            {
                c.V0 = c.V0 + c.S4;
            }
            {
                c.A0 = mem.ReadU32(c.V0);
            }
            c.RA = 0x801B5F0Cu;
            SoTN_main.rsin(c, mem);
            {
                c.V0 = c.V0 + 4096u;
            }
            {
                c.V1 = 0x801D0000u;
            }
            {
                c.V1 = mem.ReadU32(c.V1 + 12548u);
            }
            {
                c.V0 = (uint)((int)c.V0 >> 6);
            }
            {
                u = (long)(int)c.V0 * (long)(int)c.V1;
            }
            {
                c.LO = (uint)u;
            }
            {
                c.HI = (uint)(u >> 32);
            }
            {
                c.V0 = c.LO;
            }
            if ((int)c.V0 >= 0)
            {
                {
                    c.V1 = c.S0 << 2;
                }
            }
            else
            {
                {
                    c.V1 = c.S0 << 2;
                }
                {
                    c.V0 = c.V0 + 255u;
                }
            }
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            {
                mem.WriteU8(c.S2 + 18u, (byte)(c.V0));
            }
            {
                // The low byte of the clamped level at 0x801D310C goes to bytes +28..+30 and
                // +40..+42 of every node.
                c.V0 = 0x801D0000u;
            }
            {
                c.V0 = mem.ReadU8(c.V0 + 12556u);
            }
            {
                c.V1 = c.V1 + c.S4;
            }
            {
                mem.WriteU8(c.S2 + 42u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 41u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 40u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 30u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 29u, (byte)(c.V0));
            }
            {
                mem.WriteU8(c.S2 + 28u, (byte)(c.V0));
            }
            {
                // Each node's own table entry gains 32 per pass, so the next pass samples a later
                // phase.
                c.V0 = mem.ReadU32(c.V1);
            }
            {
                c.S0 = c.S1;
            }
            {
                c.V0 = c.V0 + 32u;
            }
            {
                mem.WriteU32(c.V1, c.V0);
            }
            {
                // Walks exactly 16 nodes, taking the next i from S1, whatever the chain's length.
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
            }
            {
                c.S2 = mem.ReadU32(c.S2);
            }
        }
        while (c.V0 != 0);
    // Exit for the S3 group. It restores RA from SP+52, FP from SP+48 and S7..S0 from SP+44..16,
    // then pops 0x38 bytes.
    l_5C98_1:
        {
            c.RA = mem.ReadU32(c.SP + 52u);
        }
        {
            c.FP = mem.ReadU32(c.SP + 48u);
        }
        {
            c.S7 = mem.ReadU32(c.SP + 44u);
        }
        {
            c.S6 = mem.ReadU32(c.SP + 40u);
        }
        {
            c.S5 = mem.ReadU32(c.SP + 36u);
        }
        {
            c.S4 = mem.ReadU32(c.SP + 32u);
        }
        {
            c.S3 = mem.ReadU32(c.SP + 28u);
        }
        {
            c.S2 = mem.ReadU32(c.SP + 24u);
        }
        {
            c.S1 = mem.ReadU32(c.SP + 20u);
        }
        {
            c.S0 = mem.ReadU32(c.SP + 16u);
        }
        c.SP += 0x38;
    }
}
