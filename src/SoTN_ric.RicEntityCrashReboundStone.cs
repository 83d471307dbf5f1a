/*
 * Runs one update of an entity as a step machine whose step number is the halfword at +0x2C; a
 * jump table picks the block for the current step. One group of blocks counts down and up on the
 * halfword timer at +0x7C and spawns other entities through RicCreateEntFactoryFromEntity before
 * destroying this one. The other group works on a register-held entity (S2): it acquires a record
 * index through a function pointer, moves the entity with velocity and gravity fields, spins and
 * resizes a ring, and writes screen rectangles into a linked chain of 52-byte records. Shared
 * globals are the halfword flag at 0x80072F6E, the word at 0x801758AC passed to a second function
 * pointer, and a table of projected centers at 0x80175894.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric {
    /// <summary>
    /// The entity pointer arrives in A0 and is kept in S0 for the whole first group of blocks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityCrashReboundStone(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        long product;
        // Reserves 24 bytes and saves S0 and RA, because the calls below overwrite RA and S0 is
        // reused as the entity pointer; Label_Epilogue undoes exactly this.
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Steps of 8 or more skip the table and return at once; steps 0 to 7 index it.
        c.V1 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V1 < 8 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto Label_Epilogue;
        }
        c.V0 = c.V1 << 2;
        // The table entry is the word at 0x80150000 + 0x6B68 + step*4; for step 3 that is
        // 0x80156B74.
        c.At = 0x80150000;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At + 0x6B68);
        // Each address listed here jumps to its block. Any other address is run through
        // Dispatcher.Call, and the method returns straight after it.
        switch (c.V0) {
            case 0x8016E360: goto Label_8016E360;
            case 0x8016E37C: goto Label_8016E37C;
            case 0x8016E398: goto Label_8016E398;
            case 0x8016E3B8: goto Label_8016E3B8;
            case 0x8016E410: goto Label_8016E410;
            case 0x8016EA38: goto Label_8016EA38;
            case 0x8016EBE0: goto Label_8016EBE0;
            case 0x8016EC28: goto Label_8016EC28;
            case 0x8016EC90: goto Label_8016EC90;
            case 0x8016ED24: goto Label_8016ED24;
            case 0x8016ED48: goto Label_8016ED48;
            case 0x8016ED90: goto Label_8016ED90;
            case 0x8016EDC4: goto Label_8016EDC4;
            case 0x8016EE0C: goto Label_8016EE0C;
            case 0x8016EE58: goto Label_8016EE58;
            default: 
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        
        
        // Sets the word at +0x34, loads 20 into the +0x7C timer and advances the step, then falls
        // through so the first decrement happens in this same call.
        Label_8016E360:
        c.V0 = 0x04020000;
        mem.WriteU32(c.S0 + 0x34, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V1 = 0x00000014;
        mem.WriteU16(c.S0 + 0x7C, unchecked((ushort)c.V1));
        c.V0 += 1;
        mem.WriteU16(c.S0 + 0x2C, unchecked((ushort)c.V0));
        Label_8016E37C:
        c.V0 = mem.ReadU16(c.S0 + 0x7C);
        c.V0 -= 1;
        mem.WriteU16(c.S0 + 0x7C, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        // Only the low 16 bits are tested after the shift. With 20 loaded, the timer reaches 0 on
        // the 20th call, counting the one that loaded it.
        if (c.V0 != 0) goto Label_Epilogue;
        // Spawns with argument 0x39 from this entity, then advances the step and falls straight
        // into the count-up below.
        Label_8016E398:
        c.A0 = c.S0;
        c.A1 = 0x00000039;
        c.A2 = 0x00000000;
        c.RA = 0x8016E3A8;
        RicCreateEntFactoryFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 += 1;
        mem.WriteU16(c.S0 + 0x2C, unchecked((ushort)c.V0));
        Label_8016E3B8:
        c.V0 = mem.ReadU16(c.S0 + 0x7C);
        c.V0 += 1;
        mem.WriteU16(c.S0 + 0x7C, unchecked((ushort)c.V0));
        // The timer is read back as a signed 16-bit value. It counts up from 0 and returns while
        // it is below 11.
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((int)c.V0) < 11 ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = c.S0;
            goto Label_Epilogue;
        }
        // At 11 the timer is cleared, +0x00 is set to 0x00800000 and +0x04 to 0, and a second
        // spawn is made with 0x00010004 before the step advances.
        c.A0 = c.S0;
        c.A1 = 0x00010004;
        c.A2 = 0x00000000;
        c.V0 = 0x00800000;
        mem.WriteU16(c.S0 + 0x7C, unchecked((ushort)0));
        mem.WriteU32(c.S0 + 0x0000, c.V0);
        mem.WriteU32(c.S0 + 0x0004, 0x00000000);
        c.RA = 0x8016E3FC;
        RicCreateEntFactoryFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 += 1;
        mem.WriteU16(c.S0 + 0x2C, unchecked((ushort)c.V0));
        goto Label_Epilogue;
        // Counts the timer up again. On the call where it reaches 16, the entity is destroyed.
        Label_8016E410:
        c.V0 = mem.ReadU16(c.S0 + 0x7C);
        c.V0 += 1;
        mem.WriteU16(c.S0 + 0x7C, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((int)c.V0) < 16 ? 1u : 0u;
        if (c.V0 != 0) goto Label_Epilogue;
        c.A0 = c.S0;
        c.RA = 0x8016E43C;
        DestroyEntity_ric(c, m);
        c.V0 = 0x00000001;
        c.At = 0x80070000;
        // Sets the halfword flag at 0x80072F6E to 1; the spin-out block and the failed-slot path
        // store the same value.
        mem.WriteU16(c.At + 0x2F6E, unchecked((ushort)c.V0));
        c.A0 = c.S0;
        c.A1 = 0x0000003A;
        c.A2 = 0x00000000;
        c.RA = 0x8016E458;
        // S0 is a saved register, so it still holds the entity after DestroyEntity_ric and can
        // serve as the source of the final 0x3A spawn.
        RicCreateEntFactoryFromEntity(c, m);
        // Restores S0, RA and the 24-byte frame saved on entry.
        Label_Epilogue:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = unchecked((uint)(c.SP + 24));
        return;

        // Calls the function pointer stored at 0x8003C7B8 with A0=4 and A1=7 to obtain a record
        // index.
        Label_8016EA38:
        c.A0 = 0x00000004;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x00000007;
        c.RA = 0x8016EA50;
        Dispatcher.Call(c, m, c.V0);
        // Sign-extends the 16-bit result, so a return of 0xFFFF compares equal to -1 below.
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V1 = 0xFFFFFFFF;
        mem.WriteU32(c.S2 + 0x64, c.V0);
        // Without a record the entity is destroyed, the 0x80072F6E flag is raised and the method
        // leaves without drawing.
        if (c.V0 == c.V1) {
            c.A0 = c.S2;
            c.RA = 0x8016EA6C;
            DestroyEntity_ric(c, m);
            c.V0 = 0x00000001;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F6E, unchecked((ushort)c.V0));
            goto Label_FrameEpilogue;
        }
        // Copies the position words from 0x800733D8 and 0x800733DC and sets the upward velocity at
        // +0x0C to 0xFFFC0000.
        c.V0 = 0x04820000;
        mem.WriteU32(c.S2 + 0x34, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 0x33D8);
        c.A0 = mem.ReadU16(c.S2 + 0x14);
        mem.WriteU32(c.S2, c.V0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 0x33DC);
        c.V0 = 0xFFFC0000;
        mem.WriteU32(c.S2 + 0x0C, c.V0);
        mem.WriteU32(c.S2 + 0x04, c.V1);
        // A nonzero +0x14 gives X velocity +0xC0000, deceleration 0x18000 and tilt -0x200; zero
        // mirrors all three. Example: 0xC0000 - 8*0x18000 = 0, so eight motion calls bring X
        // velocity to rest.
        if (c.A0 != 0) {
            c.V0 = 0x00018000;
            c.V1 = 0x000C0000;
            mem.WriteU32(c.S2 + 0x88, c.V0);
            c.V0 = 0xFFFFFE00;
        } else {
            c.V0 = 0xFFFE8000;
            c.V1 = 0xFFF40000;
            mem.WriteU32(c.S2 + 0x88, c.V0);
            c.V0 = 0x00000200;
        }
        mem.WriteU32(c.S2 + 0x08, c.V1);
        mem.WriteU16(c.S2 + 0x7E, unchecked((ushort)c.V0));
        // Loads the values written into each of the following chain records.
        c.S3 = 0;
        c.T2 = 28;
        c.T1 = 430;
        c.A2 = 32;
        c.A1 = 48;
        c.A0 = 16;
        c.T0 = 193;
        c.V1 = mem.ReadU32(c.S2 + 0x64);
        c.A3 = 8;
        // Computes index*52 by shifts and adds (3v, 12v, 13v, 52v); index 2 gives 104, so S1 =
        // 0x80086FEC + 104 = 0x80087054.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = 30;
        // The first record gets its own values; its first word links to the next record.
        mem.WriteU16(c.S1 + 0x1A, unchecked((ushort)c.V0));
        c.V0 = 383;
        mem.WriteU16(c.S1 + 0x0E, unchecked((ushort)c.V0));
        c.V0 = 152;
        mem.WriteU8(c.S1 + 0x24, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x0C, unchecked((byte)c.V0));
        c.V0 = 216;
        mem.WriteU8(c.S1 + 0x19, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x0D, unchecked((byte)c.V0));
        c.V0 = 168;
        mem.WriteU8(c.S1 + 0x30, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x18, unchecked((byte)c.V0));
        c.V0 = 240;
        mem.WriteU8(c.S1 + 0x31, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x25, unchecked((byte)c.V0));
        c.V0 = 194;
        mem.WriteU16(c.S1 + 0x26, unchecked((ushort)c.V0));
        c.V0 = 8;
        mem.WriteU16(c.S1 + 0x32, unchecked((ushort)c.V0));
        // Follows the link to the next record.
        c.S1 = mem.ReadU32(c.S1);
        c.S3 += 1;
        // The test uses S3 before it is incremented, so the loop body runs for S3 = 1 to 6. That
        // makes six linked records on top of the first, seven in all.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = unchecked((int)c.S3) < 6 ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x1A, unchecked((ushort)c.T2));
            mem.WriteU16(c.S1 + 0x0E, unchecked((ushort)c.T1));
            mem.WriteU8(c.S1 + 0x24, unchecked((byte)c.A2));
            mem.WriteU8(c.S1 + 0x0C, unchecked((byte)c.A2));
            mem.WriteU8(c.S1 + 0x30, unchecked((byte)c.A1));
            mem.WriteU8(c.S1 + 0x18, unchecked((byte)c.A1));
            mem.WriteU8(c.S1 + 0x19, (byte)0);
            mem.WriteU8(c.S1 + 0x0D, (byte)0);
            mem.WriteU8(c.S1 + 0x31, unchecked((byte)c.A0));
            mem.WriteU8(c.S1 + 0x25, unchecked((byte)c.A0));
            mem.WriteU16(c.S1 + 0x26, unchecked((ushort)c.T0));
            mem.WriteU16(c.S1 + 0x32, unchecked((ushort)c.A3));
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) break;
            c.S3 += 1;
        }
        c.S3 += 1;
        // Sets the shade at +0x84 to 0x40 and the global at 0x801758AC to 96, then stores the next
        // step number and draws.
        c.V0 = 0x40;
        mem.WriteU16(c.S2 + 0x84, unchecked((ushort)c.V0));
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        c.V1 = 96;
        c.At = 0x80170000;
        mem.WriteU32(c.At + 0x58AC, c.V1);
        c.V0 += 1;
        goto Label_StoreStep;

        // Clears bit 3 (mask 0xFFF7) in the first record's +0x32 field, then falls into motion.
        Label_8016EBE0:
        c.V1 = mem.ReadU32(c.S2 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.S1 + 0x32);
        c.V0 &= 0xFFF7;
        mem.WriteU16(c.S1 + 0x32, unchecked((ushort)c.V0));
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 += 1;
        mem.WriteU16(c.S2 + 0x2C, unchecked((ushort)c.V0));
        // Adds velocity to position for X (+0x00 += +0x08) and for Y (+0x04 += +0x0C), reduces
        // +0x08 by +0x88, and adds 0xFFFF8000 to +0x0C each call.
        Label_8016EC28:
        c.V0 = mem.ReadU32(c.S2);
        c.V1 = mem.ReadU32(c.S2 + 0x08);
        c.A0 = mem.ReadU32(c.S2 + 0x0C);
        c.A1 = mem.ReadU32(c.S2 + 0x88);
        c.V0 += c.V1;
        mem.WriteU32(c.S2, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 0x04);
        c.V1 = mem.ReadU32(c.S2 + 0x08);
        c.V0 += c.A0;
        c.V1 -= c.A1;
        mem.WriteU32(c.S2 + 0x08, c.V1);
        c.V1 = mem.ReadU32(c.S2 + 0x0C);
        c.A0 = 0xFFFF8000;
        mem.WriteU32(c.S2 + 0x04, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x82);
        c.V1 += c.A0;
        c.V0 += 1;
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((int)c.V0) < 8 ? 1u : 0u;
        mem.WriteU32(c.S2 + 0x0C, c.V1);
        // The +0x82 counter lets this block run for 8 calls; then the counter is cleared and the
        // step advances.
        if (c.V0 != 0) goto Label_Draw;
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)0));
        goto Label_Increment;

        // Waits 6 calls, then sets +0x0E to 415 in the first record and ORs 0x35 into its +0x32
        // field.
        Label_8016EC90:
        c.V0 = mem.ReadU16(c.S2 + 0x82);
        c.V0 += 1;
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((int)c.V0) < 6 ? 1u : 0u;
        c.S3 = 0;
        if (c.V0 != 0) goto Label_Draw;
        c.V1 = mem.ReadU32(c.S2 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.S1 + 0x32);
        c.V1 = 415;
        mem.WriteU16(c.S1 + 0x0E, unchecked((ushort)c.V1));
        c.V0 |= 0x35;
        mem.WriteU16(c.S1 + 0x32, unchecked((ushort)c.V0));
        c.S1 = mem.ReadU32(c.S1);
        // Clears bit 3 of +0x32 in each of the next six linked records; S3 counts 1 to 6 before
        // the test fails.
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x32);
            c.S3 += 1;
            c.V0 &= 0xFFF7;
            mem.WriteU16(c.S1 + 0x32, unchecked((ushort)c.V0));
            c.V0 = unchecked((int)c.S3) < 6 ? 1u : 0u;
            c.S1 = mem.ReadU32(c.S1);
        } while (c.V0 != 0);
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)0));
        goto Label_Increment;

        // Fades the shade by 4 per call; from 0x40 it reaches 0 on the 16th call, and then the
        // step advances.
        Label_8016ED24:
        c.V0 = mem.ReadU16(c.S2 + 0x84);
        c.V0 -= 4;
        mem.WriteU16(c.S2 + 0x84, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        if (unchecked((int)c.V0) > 0) goto Label_Draw;
        goto Label_NextStep;

        // Sets bit 3 in the first record's +0x32 field, advances the step, and falls into the ring
        // growth.
        Label_8016ED48:
        c.V1 = mem.ReadU32(c.S2 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.S1 + 0x32);
        c.V0 |= 8;
        mem.WriteU16(c.S1 + 0x32, unchecked((ushort)c.V0));
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 += 1;
        mem.WriteU16(c.S2 + 0x2C, unchecked((ushort)c.V0));
        Label_8016ED90:
        c.V1 = mem.ReadU16(c.S2 + 0x7C);
        c.V0 = mem.ReadU16(c.S2 + 0x80);
        c.V1 += 0x80;
        // Each call turns the ring angle by 0x80 and masks it to 12 bits, so it wraps at 0x1000.
        c.V1 &= 0xFFF;
        c.V0 += 4;
        mem.WriteU16(c.S2 + 0x80, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        // Adds 4 to the radius at +0x80 each call and moves on once it is 48 or more.
        c.V0 = unchecked((int)c.V0) < 48 ? 1u : 0u;
        mem.WriteU16(c.S2 + 0x7C, unchecked((ushort)c.V1));
        if (c.V0 != 0) goto Label_Draw;
        goto Label_NextStep;

        // Spins for 30 calls, then spawns with 0x3C, clears +0x82 and advances.
        Label_8016EDC4:
        c.V1 = mem.ReadU16(c.S2 + 0x7C);
        c.V0 = mem.ReadU16(c.S2 + 0x82);
        c.V1 += 0x80;
        c.V1 &= 0xFFF;
        c.V0 += 1;
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((int)c.V0) < 30 ? 1u : 0u;
        mem.WriteU16(c.S2 + 0x7C, unchecked((ushort)c.V1));
        if (c.V0 != 0) goto Label_Draw;
        c.A0 = c.S2;
        c.A1 = 0x0000003C;
        c.A2 = 0x00000000;
        c.RA = 0x8016EE00;
        RicCreateEntFactoryFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)0));
        goto Label_Increment;

        // Spins for 96 calls, then raises the 0x80072F6E flag and advances.
        Label_8016EE0C:
        c.V1 = mem.ReadU16(c.S2 + 0x7C);
        c.V0 = mem.ReadU16(c.S2 + 0x82);
        c.V1 += 0x80;
        c.V1 &= 0xFFF;
        c.V0 += 1;
        mem.WriteU16(c.S2 + 0x82, unchecked((ushort)c.V0));
        c.V0 <<= 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((int)c.V0) < 96 ? 1u : 0u;
        mem.WriteU16(c.S2 + 0x7C, unchecked((ushort)c.V1));
        if (c.V0 != 0) goto Label_Draw;
        c.V0 = 0x00000001;
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x2F6E, unchecked((ushort)c.V0));
        // Shared tail: reload the step, add one and store it, then draw. Blocks that already hold
        // the step in V0 enter one label later.
        Label_NextStep:
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        Label_Increment:
        c.V0 += 1;
        Label_StoreStep:
        mem.WriteU16(c.S2 + 0x2C, unchecked((ushort)c.V0));
        goto Label_Draw;

        // Spins while shrinking the radius by 2 per call. When it drops to 0 or below, the entity
        // is destroyed without drawing.
        Label_8016EE58:
        c.V0 = mem.ReadU16(c.S2 + 0x7C);
        c.V1 = mem.ReadU16(c.S2 + 0x80);
        c.V0 += 0x80;
        c.V0 &= 0xFFF;
        c.V1 -= 2;
        mem.WriteU16(c.S2 + 0x80, unchecked((ushort)c.V1));
        c.V1 <<= 16;
        mem.WriteU16(c.S2 + 0x7C, unchecked((ushort)c.V0));
        if (unchecked((int)c.V1) <= 0) {
            c.A0 = c.S2;
            c.RA = 0x8016EE84;
            DestroyEntity_ric(c, m);
            goto Label_FrameEpilogue;
        }
        Label_Draw:
        c.V1 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x7C));
        c.V0 = 0x00000100;
        c.S3 = 0;
        // Only when the signed angle is exactly 0x100, 0x500, 0x900 or 0xD00 and the step is below
        // 9 is the pointer at 0x8003C858 called, with 0x625, the 0x801758AC value and 0.
        if (c.V1 == 0x100 || c.V1 == 0x500 || c.V1 == 0x900 || c.V1 == 0xD00) {
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 < 9 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 0x00000625;
                c.A1 = 0x80170000;
                c.A1 = mem.ReadU32(c.A1 + 0x58AC);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x00000000;
                c.RA = 0x8016EEE8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 < 5 ? 1u : 0u;
                // From step 5 on, each such call lowers the 0x801758AC value by 4, and the value
                // is clamped so it never stays negative.
                if (c.V0 == 0) {
                    c.V0 = 0x80170000;
                    c.V0 = mem.ReadU32(c.V0 + 0x58AC);
                    c.V0 -= 4;
                    c.At = 0x80170000;
                    mem.WriteU32(c.At + 0x58AC, c.V0);
                }
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 0x58AC);
                c.S3 = 0;
                if (unchecked((int)c.V0) < 0) {
                    c.At = 0x80170000;
                    mem.WriteU32(c.At + 0x58AC, 0x00000000);
                }
            }
        }
        // The first record's rectangle comes from the upper halfwords of the position words: X±8
        // and Y±12 make a 16×24 box. The same corner offsets (0x08/0x0A, 0x14/0x16, 0x20/0x22,
        // 0x2C/0x2E) are used for every record.
        c.V1 = mem.ReadU32(c.S2 + 0x64);
        c.A0 = mem.ReadU16(c.S2 + 0x02);
        c.A1 = mem.ReadU16(c.S2 + 0x06);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = c.A0 - 8;
        c.V1 = c.A0 + 8;
        c.A0 = c.A1 - 12;
        c.A1 = c.A1 + 12;
        mem.WriteU16(c.S1 + 0x20, unchecked((ushort)c.V0));
        mem.WriteU16(c.S1 + 0x08, unchecked((ushort)c.V0));
        mem.WriteU16(c.S1 + 0x2C, unchecked((ushort)c.V1));
        mem.WriteU16(c.S1 + 0x14, unchecked((ushort)c.V1));
        mem.WriteU16(c.S1 + 0x16, unchecked((ushort)c.A0));
        mem.WriteU16(c.S1 + 0x0A, unchecked((ushort)c.A0));
        mem.WriteU16(c.S1 + 0x2E, unchecked((ushort)c.A1));
        mem.WriteU16(c.S1 + 0x22, unchecked((ushort)c.A1));
        // The low byte of the shade is copied into twelve bytes of the first record.
        c.V0 = mem.ReadU8(c.S2 + 0x84);
        mem.WriteU8(c.S1 + 0x2A, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x29, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x28, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x1E, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x1D, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x1C, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x12, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x11, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x10, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x06, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x05, unchecked((byte)c.V0));
        mem.WriteU8(c.S1 + 0x04, unchecked((byte)c.V0));
        // Sine and cosine of the tilt at +0x7E are taken once and kept in S6 and S5 for every
        // pass.
        c.A0 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x7E));
        c.S1 = mem.ReadU32(c.S1);
        c.S4 = 0;
        c.RA = 0x8016EFD4;
        SoTN_main.rsin(c, m);
        c.A0 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x7E));
        c.S6 = c.V0;
        c.RA = 0x8016EFE0;
        SoTN_main.rcos(c, m);
        c.S5 = c.V0;
        // Six passes, one per linked record; S3 counts 0 to 5 and S4 steps by 4 through the center
        // table.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = 0x80150000;
            c.V0 += 0x5EF0;
            // The per-piece angle is the ring angle plus the signed halfword at 0x80155EF0 +
            // 2*piece.
            c.S0 = c.S3 << 1;
            c.S0 += c.V0;
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x7C));
            c.A0 = unchecked((uint)(short)mem.ReadU16(c.S0));
            c.A0 = c.V0 + c.A0;
            c.RA = 0x8016F004;
            SoTN_main.rsin(c, m);
            c.V1 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x80));
            // Products are shifted right by 12, treating 4096 as 1.0; S0 gets the radius times the
            // sine part.
            product = (long)unchecked((int)c.V0) * unchecked((int)c.V1);
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.A0 = unchecked((uint)(short)mem.ReadU16(c.S0));
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x7C));
            c.A0 = c.V0 + c.A0;
            c.S0 = c.LO;
            c.S0 = unchecked((uint)((int)c.S0 >> 12));
            c.RA = 0x8016F02C;
            SoTN_main.rcos(c, m);
            c.V1 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x80));
            product = (long)unchecked((int)c.V0) * unchecked((int)c.V1);
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            // The cosine part is split by the tilt: S6 gives the horizontal term, shifted left 9.
            // S5 gives a depth term, to which 0x200 is added to form the divisor.
            product = (long)unchecked((int)c.S6) * unchecked((int)c.V0);
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.V1 = c.LO;
            product = (long)unchecked((int)c.S5) * unchecked((int)c.V0);
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.V1 = unchecked((uint)((int)c.V1 >> 12));
            c.V1 <<= 9;
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            c.V0 += 0x200;
            // These guards set LO the way the hardware divide would for a zero divisor or
            // 0x80000000 / -1, then call Bios.Break for those same cases.
            if (c.V0 != 0) {
                if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = unchecked((uint)((int)c.V1 / (int)c.V0));
                    c.HI = unchecked((uint)((int)c.V1 % (int)c.V0));
                }
            }
            if (c.V0 == 0) Bios.Break(c, m);
            c.At = 0x80000000;
            if (c.V0 == 0xFFFFFFFF && c.V1 == c.At) Bios.Break(c, m);
            // Example: with a depth term of 0 the divisor is 512, so (v<<9)/512 = v and the
            // half-size is 4096/512 = 8. A depth term of 64 gives 576 and a half-size of 4096/576
            // = 7.
            c.V1 = c.LO;
            c.S0 <<= 9;
            if (c.V0 != 0) {
                if (c.S0 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = unchecked((uint)((int)c.S0 / (int)c.V0));
                    c.HI = unchecked((uint)((int)c.S0 % (int)c.V0));
                }
            }
            if (c.V0 == 0) Bios.Break(c, m);
            c.At = 0x80000000;
            if (c.V0 == 0xFFFFFFFF && c.S0 == c.At) Bios.Break(c, m);
            c.S0 = c.LO;
            c.A0 = 0x00001000;
            if (c.V0 != 0) {
                if (c.A0 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = unchecked((uint)((int)c.A0 / (int)c.V0));
                    c.HI = unchecked((uint)((int)c.A0 % (int)c.V0));
                }
            }
            if (c.V0 == 0) Bios.Break(c, m);
            c.At = 0x80000000;
            if (c.V0 == 0xFFFFFFFF && c.A0 == c.At) Bios.Break(c, m);
            c.A0 = c.LO;
            c.S3 += 1;
            c.A1 = mem.ReadU16(c.S2 + 0x02);
            c.V0 = mem.ReadU16(c.S2 + 0x06);
            // The projected center is the entity position plus the two quotients, and the square's
            // corners are the center ± the half-size.
            c.A1 += c.V1;
            c.V1 = c.A1 - c.A0;
            c.A2 = c.A1 + c.A0;
            c.V0 += c.S0;
            c.A3 = c.V0 - c.A0;
            c.A0 = c.V0 + c.A0;
            // Stores the center as two halfwords at 0x80175894 + S4 and 0x80175896 + S4, one pair
            // per piece.
            c.At = 0x80170000;
            c.At += c.S4;
            mem.WriteU16(c.At + 0x5894, unchecked((ushort)c.A1));
            c.At = 0x80170000;
            c.At += c.S4;
            mem.WriteU16(c.At + 0x5896, unchecked((ushort)c.V0));
            c.V0 = unchecked((int)c.S3) < 6 ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x20, unchecked((ushort)c.V1));
            mem.WriteU16(c.S1 + 0x08, unchecked((ushort)c.V1));
            mem.WriteU16(c.S1 + 0x2C, unchecked((ushort)c.A2));
            mem.WriteU16(c.S1 + 0x14, unchecked((ushort)c.A2));
            mem.WriteU16(c.S1 + 0x16, unchecked((ushort)c.A3));
            mem.WriteU16(c.S1 + 0x0A, unchecked((ushort)c.A3));
            mem.WriteU16(c.S1 + 0x2E, unchecked((ushort)c.A0));
            mem.WriteU16(c.S1 + 0x22, unchecked((ushort)c.A0));
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) break;
            c.S4 += 4;
        }
        c.S4 += 4;
        // Restores S0–S6 and RA from a 48-byte frame and releases it.
        Label_FrameEpilogue:
        c.RA = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = unchecked((uint)(c.SP + 48));
    }
}
