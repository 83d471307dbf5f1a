/*
 * Runs one frame of a staged effect owned by one entity. The entity address arrives in A0 and
 * stays in S3. A step counter at offset 44 picks one of five phase handlers through a table of
 * five code addresses, and steps of 5 or more skip the handlers. The first phase obtains a slot
 * index and fills a linked chain of records reached from a table entry for that index. Later
 * phases grow and shrink counters on the entity and switch a bit in records on or off. A shared
 * tail then writes coordinate pairs into the first four records for the current step. It also
 * drives a run of 16 later records that steer along an angle, fade and spawn child entities. The
 * last phase destroys the entity once no record in that run still has its bit 3 clear.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using Recompiled;
using static Recompiled.SoTN_main;
namespace Recompiled {
    public static partial class SoTN_ric {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityCrashStopwatchDoneSparkle(CpuContext c, IMemory m) {
            // The cast requires the memory object to be a PSMemory; any other IMemory
            // implementation makes this line throw InvalidCastException before anything is
            // changed.
            PSMemory mem = (PSMemory)m;
            // Opens a 40-byte stack frame and saves S0–S4 at offsets 16–32 and RA at 36. Each slot
            // must match the reload at the end, because the body overwrites all of these
            // registers.
            c.SP -= 40;
            mem.WriteU32(c.SP + 28, c.S3);
            // From here on S3 is the entity, and every "S3 + n" access is a field of it. It
            // survives the calls below because S3 is one of the saved registers.
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 36, c.RA);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            // The step is read as an unsigned halfword and compared unsigned with 5. Any value
            // from 5 to 65535 therefore bypasses the switch and falls through to the tail.
            c.V1 = mem.ReadU16(c.S3 + 44);
            c.V0 = ((c.V1 < 5) ? 1u : 0u);
            bool destroy = false;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Locates the table slot at fixed base + 27568 + step*4. For example, step 2 reads
                // the word 8 bytes past the first slot. That word is matched against five known
                // code addresses; any other value is handed to the dispatcher in the default case.
                c.At = 2148859904;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 27568);
                switch (c.V0) {
                    case 2148988732: {
                        // Calls the routine whose address is stored at a fixed location, with A0 =
                        // 4 and A1 = 20. Shifting left and then arithmetic-right by 16
                        // sign-extends the low halfword of the result, so a returned 0xFFFF
                        // becomes -1, and -1 is treated as "no slot".
                        c.A0 = 4;
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14408);
                        c.A1 = 20;
                        c.RA = 2148988756;
                        Dispatcher.Call(c, mem, c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0xFFFFFFFF;
                        // On -1 the value is still written to offset 100 before the entity is
                        // marked for destruction. Nothing after the switch reads it in that case,
                        // because the destroy branch runs instead.
                        if (c.V0 == c.V1) {
                            mem.WriteU32(c.S3 + 100, c.V0);
                            destroy = true;
                            break;
                        }
                        // The slot index at 100 is read again by every later phase and by the
                        // tail. The shifts below multiply it by 52: ((i*2 + i)*4 + i)*4 = 52*i.
                        // For index 3, that is 9, then 36, then 39, then 156 bytes past the table
                        // base.
                        mem.WriteU32(c.S3 + 100, c.V0);
                        // Loads shared setup values. T0, T1 and T2 go to halfwords 14, 26 and 38
                        // of each of the first four records; A0–A3 and V0 supply the byte fields.
                        // The fixed word 209715200 goes to entity offset 52, and S4 starts at 0
                        // for the later loop.
                        c.V0 = 209715200;
                        c.T2 = 194;
                        c.T1 = 26;
                        c.T0 = 415;
                        c.A2 = 192;
                        c.A1 = 255;
                        c.A0 = 128;
                        c.S4 = 0;
                        c.T3 = 1151;
                        c.V1 = mem.ReadU32(c.S3 + 100);
                        c.A3 = 11;
                        mem.WriteU32(c.S3 + 52, c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 += c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 += 28652;
                        c.S2 = c.V0 + c.V1;
                        // The first record is the table entry itself, found at base + 52*index. It
                        // gets 55 at halfword 50, 63 at bytes 48 and 24, and zeros at bytes 36 and
                        // 12. These values differ from the second record's.
                        c.V0 = 55;
                        mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 63;
                        mem.WriteU8(c.S2 + 48, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 24, (byte)(c.V0 & 0xFF));
                        c.V0 = 64;
                        mem.WriteU16(c.S2 + 38, (ushort)(c.T2 & 0xFFFF));
                        mem.WriteU16(c.S2 + 26, (ushort)(c.T1 & 0xFFFF));
                        mem.WriteU16(c.S2 + 14, (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU8(c.S2 + 36, 0);
                        mem.WriteU8(c.S2 + 12, 0);
                        mem.WriteU8(c.S2 + 25, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 13, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 49, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 37, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 40, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 28, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 16, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 42, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 30, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 18, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 6, (byte)(c.A0 & 0xFF));
                        // The first word of each record holds the address of the next one.
                        // Following that link reaches the second record, which gets 63 at halfword
                        // 50, 127 at bytes 48 and 24, and 64 at bytes 36 and 12.
                        c.S2 = mem.ReadU32(c.S2);
                        c.V1 = 63;
                        mem.WriteU16(c.S2 + 50, (ushort)(c.V1 & 0xFFFF));
                        c.V1 = 127;
                        mem.WriteU16(c.S2 + 38, (ushort)(c.T2 & 0xFFFF));
                        mem.WriteU16(c.S2 + 26, (ushort)(c.T1 & 0xFFFF));
                        mem.WriteU16(c.S2 + 14, (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU8(c.S2 + 36, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 12, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 48, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.S2 + 24, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.S2 + 25, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 13, (byte)(c.A2 & 0xFF));
                        c.A2 = 53;
                        mem.WriteU8(c.S2 + 42, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 30, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 18, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 6, (byte)(c.A0 & 0xFF));
                        c.A0 = 203;
                        c.V1 = 245;
                        mem.WriteU8(c.S2 + 49, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 37, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 40, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 28, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 16, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                        // Following the link again reaches the third record. It takes a different
                        // colour-free set of values from T3 (1151), A3 (11), A2 (53), A0 (203), V1
                        // (245) and V0 (207). The same values are then repeated for the fourth
                        // record.
                        c.S2 = mem.ReadU32(c.S2);
                        c.V0 = 207;
                        mem.WriteU16(c.S2 + 38, (ushort)(c.T2 & 0xFFFF));
                        mem.WriteU16(c.S2 + 50, (ushort)(c.T3 & 0xFFFF));
                        mem.WriteU16(c.S2 + 26, (ushort)(c.T1 & 0xFFFF));
                        mem.WriteU16(c.S2 + 14, (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU8(c.S2 + 36, (byte)(c.A3 & 0xFF));
                        mem.WriteU8(c.S2 + 12, (byte)(c.A3 & 0xFF));
                        mem.WriteU8(c.S2 + 48, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 24, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 25, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 13, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 49, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.S2 + 37, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 40, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 28, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 16, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 42, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 30, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 18, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 6, (byte)(c.A1 & 0xFF));
                        c.S2 = mem.ReadU32(c.S2);
                        c.S1 = 192;
                        // T4 is read from the fourth record before its fields are written. T4 is
                        // the address of the fifth record, and it is kept at entity offset 136 as
                        // the start of the 16-record run that the tail animates.
                        c.T4 = mem.ReadU32(c.S2);
                        c.S0 = 128;
                        mem.WriteU16(c.S2 + 38, (ushort)(c.T2 & 0xFFFF));
                        mem.WriteU16(c.S2 + 50, (ushort)(c.T3 & 0xFFFF));
                        mem.WriteU16(c.S2 + 26, (ushort)(c.T1 & 0xFFFF));
                        mem.WriteU16(c.S2 + 14, (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU8(c.S2 + 36, (byte)(c.A3 & 0xFF));
                        mem.WriteU8(c.S2 + 12, (byte)(c.A3 & 0xFF));
                        mem.WriteU8(c.S2 + 48, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 24, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S2 + 25, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 13, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S2 + 49, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.S2 + 37, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 40, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 28, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 16, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 42, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 30, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 18, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.S2 + 6, (byte)(c.A1 & 0xFF));
                        mem.WriteU32(c.S3 + 136, c.T4);
                        // Fills records five through twenty. S4 counts 1 to 16, and S2 follows one
                        // link at the top of each pass, so exactly sixteen records past the fourth
                        // are written. The loop requires that many links to exist.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.S4 += 1;
                            c.V0 = 2147942400;
                            // Each record's halfword 38 gets a halfword read from a fixed address
                            // plus 3. Halfwords 50, 26 and 14 get fixed values, and most bytes
                            // take 128 from S0 or 192 from S1.
                            c.V0 = mem.ReadU16(c.V0 + 13308);
                            c.S2 = mem.ReadU32(c.S2);
                            c.V0 = c.V0 + 3;
                            mem.WriteU16(c.S2 + 38, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 63;
                            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 26;
                            mem.WriteU16(c.S2 + 26, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 404;
                            mem.WriteU16(c.S2 + 14, (ushort)(c.V0 & 0xFFFF));
                            c.RA = 2148989340;
                            SoTN_main.rand(c, m);
                            c.V1 = 1717960704;
                            c.V1 |= 26215;
                            long mult_result68 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)mult_result68;
                            c.HI = (uint)(mult_result68 >> 32);
                            c.V1 = 208;
                            mem.WriteU8(c.S2 + 49, (byte)(c.V1 & 0xFF));
                            mem.WriteU8(c.S2 + 37, (byte)(c.V1 & 0xFF));
                            c.V1 = (uint)((int)c.V0 >> 31);
                            mem.WriteU8(c.S2 + 25, (byte)(c.S1 & 0xFF));
                            mem.WriteU8(c.S2 + 13, (byte)(c.S1 & 0xFF));
                            mem.WriteU8(c.S2 + 42, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 30, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 18, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 6, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 41, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 29, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 17, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 40, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 28, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 16, (byte)(c.S0 & 0xFF));
                            mem.WriteU8(c.S2 + 4, (byte)(c.S0 & 0xFF));
                            c.A0 = c.HI;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.A0 = c.A0 - c.V1;
                            c.V1 = c.A0 << 2;
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V0 - c.V1;
                            // The remainder times 16 gives 0, 16, 32, 48 or 64. For example, rand
                            // 13 gives remainder 3, so 48. Bytes 48 and 24 then get 48 - 96 = -48
                            // (stored as 208), and bytes 36 and 12 get 48 - 112 = -64 (stored as
                            // 192).
                            c.V0 = c.V0 << 4;
                            c.V1 = c.V0 - 112;
                            c.V0 = c.V0 - 96;
                            mem.WriteU8(c.S2 + 48, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 24, (byte)(c.V0 & 0xFF));
                            c.V0 = ((int)c.S4 < 16) ? 1u : 0u;
                            mem.WriteU8(c.S2 + 36, (byte)(c.V1 & 0xFF));
                            // The exit test sits before the write to byte 12, so the line after
                            // the loop repeats that write for the sixteenth record. Without it
                            // that record would keep whatever byte 12 held before.
                            if (c.V0 == 0) break;
                            mem.WriteU8(c.S2 + 12, (byte)(c.V1 & 0xFF));
                        }
                        mem.WriteU8(c.S2 + 12, (byte)(c.V1 & 0xFF));
                        // Finishes setup. Offset 124 is set to 4, and 126, 128, 130, 140 and 142
                        // are zeroed so the later phases and the tail start from known values. The
                        // step at 44 is reread and advanced by one.
                        c.V1 = mem.ReadU16(c.S3 + 44);
                        c.V0 = 4;
                        mem.WriteU16(c.S3 + 124, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 130, (ushort)(0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 128, (ushort)(0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 126, (ushort)(0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 142, (ushort)(0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 140, (ushort)(0 & 0xFFFF));
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.S3 + 44, (ushort)(c.V1 & 0xFFFF));
                        break;
                    }
                    case 2148989524: {
                        // Offset 124 grows by one per call and is compared as a signed 16-bit
                        // value. Until it reaches 16 the phase does nothing more; starting from
                        // the 4 set at setup, that takes 12 calls.
                        c.V0 = mem.ReadU16(c.S3 + 124);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S3 + 124, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = 4;
                            break;
                        }
                        c.V0 = 4;
                        // Sets offset 126 to 4. S2 is loaded from the table entry's first word,
                        // not the entry address, so the three bit clears that follow apply to
                        // records two, three and four.
                        c.V1 = mem.ReadU32(c.S3 + 100);
                        mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 += c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 2148007936;
                        c.At += c.V0;
                        c.S2 = mem.ReadU32(c.At + 28652);
                        c.V0 = mem.ReadU16(c.S2 + 50);
                        // Masking with 65527 clears bit 3 (value 8) of halfword 50. The tail's
                        // loop ORs a 1 into offset 142 for any run record whose bit 3 is clear,
                        // and phases later set this bit again to reverse it.
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                        c.S2 = mem.ReadU32(c.S2);
                        c.V0 = mem.ReadU16(c.S2 + 50);
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                        c.S2 = mem.ReadU32(c.S2);
                        c.V0 = mem.ReadU16(c.S2 + 50);
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                        // Offset 128 starts at 16 and the angle at 130 starts at 0. The next phase
                        // adds 2 to 128 and 128 to 130 on each call.
                        c.V0 = 16;
                        mem.WriteU16(c.S3 + 128, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 130, (ushort)(0 & 0xFFFF));
                        // Calls the routine whose address is stored at a second fixed location,
                        // with A0 = 1556. Its return value is not used before the step advances.
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1556;
                        c.RA = 2148989700;
                        Dispatcher.Call(c, mem, c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                        break;
                    }
                    case 2148989720: {
                        // Offset 124 now counts down by one per call. The left shift by 16 makes
                        // the test depend only on the low halfword's sign, and any positive value
                        // skips to the shared update. From 16, the sixteenth call reaches 0 and
                        // takes the other branch.
                        c.V0 = mem.ReadU16(c.S3 + 124);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S3 + 124, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 > 0) {
                            c.A0 = 3584;
                        } else {
                            c.A0 = 3584;
                            // When the countdown runs out, records one and two get bit 3 set at
                            // halfword 50. Offset 132 is set to 255, and offset 142 is set to 1 so
                            // that the tail's 16-record loop runs.
                            c.V1 = mem.ReadU32(c.S3 + 100);
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 += c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936;
                            c.V1 += 28652;
                            c.S2 = c.V0 + c.V1;
                            c.V0 = mem.ReadU16(c.S2 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                            c.S2 = mem.ReadU32(c.S2);
                            c.V0 = mem.ReadU16(c.S2 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                            // Chooses a starting angle for 134 and a target angle for 148 from the
                            // entity halfword at 20. If it is zero, they are 3584 and 256. If it
                            // is nonzero, they are 2560 and 1792. A0 is preset to 3584 and
                            // replaced only in the nonzero branch, and V1 is preset to 256.
                            c.V1 = mem.ReadU16(c.S3 + 20);
                            c.V0 = 255;
                            mem.WriteU16(c.S3 + 132, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 1;
                            if (c.V1 == 0) {
                                mem.WriteU16(c.S3 + 142, (ushort)(c.V0 & 0xFFFF));
                            } else {
                                mem.WriteU16(c.S3 + 142, (ushort)(c.V0 & 0xFFFF));
                                c.A0 = 2560;
                            }
                            c.V0 = mem.ReadU16(c.S3 + 20);
                            c.V1 = 256;
                            if (c.V0 == 0) {
                                mem.WriteU16(c.S3 + 134, (ushort)(c.A0 & 0xFFFF));
                            } else {
                                mem.WriteU16(c.S3 + 134, (ushort)(c.A0 & 0xFFFF));
                                c.V1 = 1792;
                            }
                            // The run's moving origin at 144 and 146 starts from the entity's own
                            // halfwords at 2 and 6. The step then advances past this phase.
                            c.V0 = mem.ReadU16(c.S3 + 2);
                            mem.WriteU16(c.S3 + 148, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 44);
                            c.A0 = mem.ReadU16(c.S3 + 6);
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S3 + 146, (ushort)(c.A0 & 0xFFFF));
                            mem.WriteU16(c.S3 + 44, (ushort)(c.V1 & 0xFFFF));
                        }
                        // Runs on both paths. Offsets 126 and 128 grow by 2 per call. The angle at
                        // 130 advances by 128 and is masked into 0–4095, so for example 4000 + 128
                        // = 4128 wraps to 32.
                        c.V0 = mem.ReadU16(c.S3 + 126);
                        c.V1 = mem.ReadU16(c.S3 + 130);
                        c.V0 = c.V0 + 2;
                        c.V1 = c.V1 + 128;
                        mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = mem.ReadU16(c.S3 + 128);
                        c.V1 = c.V1 & 4095;
                        mem.WriteU16(c.S3 + 130, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.S3 + 128, (ushort)(c.V0 & 0xFFFF));
                        break;
                    }
                    case 2148989952: {
                        // Offset 132 drops by 16 per call and is tested as a signed 16-bit value.
                        // Starting from 255, it gives 239, 223, …, and reaches 127 on the eighth
                        // call, which passes the < 128 test.
                        c.V0 = mem.ReadU16(c.S3 + 132);
                        c.V0 = c.V0 - 16;
                        mem.WriteU16(c.S3 + 132, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
                        if (c.V0 != 0) {
                            // Two link reads from the table entry reach record three. Bit 3 is set
                            // on record three and then on record four, and the step advances.
                            c.V1 = mem.ReadU32(c.S3 + 100);
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 += c.V1;
                            c.V0 = c.V0 << 2;
                            c.At = 2148007936;
                            c.At += c.V0;
                            c.S2 = mem.ReadU32(c.At + 28652);
                            c.S2 = mem.ReadU32(c.S2);
                            c.V0 = mem.ReadU16(c.S2 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                            c.S2 = mem.ReadU32(c.S2);
                            c.V0 = mem.ReadU16(c.S2 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 44);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                        }
                        // The angle at 130 keeps turning by 128 per call whether or not this phase
                        // finished.
                        c.V0 = mem.ReadU16(c.S3 + 130);
                        c.V0 = c.V0 + 128;
                        c.V0 = c.V0 & 4095;
                        mem.WriteU16(c.S3 + 130, (ushort)(c.V0 & 0xFFFF));
                        break;
                    }
                    case 2148990120: {
                        // The final phase waits on offset 142, read sign-extended. The tail clears
                        // 142 and rebuilds it each time its loop runs. Once a pass leaves 142 at
                        // zero, the next call destroys the entity.
                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 142);
                        if (c.V0 == 0) {
                            destroy = true;
                        }
                        break;
                    }
                    default:
                        // An unrecognised table value is called through the dispatcher as a code
                        // address, and the method returns at once, skipping everything below.
                        Dispatcher.Call(c, mem, c.V0);
                        return;
                }
            }
            if (destroy) {
                // Destruction passes the entity in A0, and the tail is skipped for this call.
                c.A0 = c.S3;
                c.RA = 2148990144;
                DestroyEntity_ric(c, m);
            } else {
                // S2 is set to the table entry itself (base + 52*index), which is record one.
                // Every tail path starts from this address and follows links forward.
                c.V1 = mem.ReadU32(c.S3 + 100);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 += 28652;
                c.S2 = c.V0 + c.V1;
                // The step is read after this call's phase may have advanced it. Step 2 writes
                // records one through four, step 1 writes only record one, and step 3 writes
                // records three and four. Step 0 or any step of 4 or more writes none of them
                // here.
                c.V1 = mem.ReadU16(c.S3 + 44);
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 3;
                        if (c.V1 == c.V0) {
                            // For step 3, the angle at 130 goes through rsin and rcos; the sine is
                            // kept in S0 and the cosine in T2. With r taken from 128, T0 = cos*r
                            // and T3 = sin*r. Adding 7 before >> 3 makes r/8 round toward zero,
                            // for example -9 becomes -2 >> 3 = -1. T1 = cos*(r/8), and LO is left
                            // holding sin*(r/8).
                            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 130);
                            c.RA = 2148990996;
                            SoTN_main.rsin(c, m);
                            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 130);
                            c.S0 = c.V0;
                            c.RA = 2148991008;
                            SoTN_main.rcos(c, m);
                            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 128);
                            c.T2 = c.V0;
                            long product = (long)(int)c.T2 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.T0 = c.LO;
                            product = (long)(int)c.S0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.T3 = c.LO;
                            c.V0 = c.V1;
                            if ((int)c.V1 < 0) c.V0 = c.V1 + 7;
                            c.V0 = (uint)((int)c.V0 >> 3);
                            product = (long)(int)c.T2 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.T1 = c.LO;
                            c.A3 = 0 - c.T0;
                            c.A2 = 0 - c.T3;
                            product = (long)(int)c.S0 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            // Each coordinate is the entity's halfword at 2 or 6 plus a sum or
                            // difference of those products, arithmetic-shifted right by 12. The
                            // shift divides by 4096, rounding toward negative infinity.
                            c.V0 = c.A3 - c.A2;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.A1 = 0 - c.T1;
                            c.A3 = c.A3 - c.T3;
                            c.A3 = (uint)((int)c.A3 >> 12);
                            c.V1 = mem.ReadU16(c.S3 + 2);
                            c.S2 = mem.ReadU32(c.S2);
                            c.V1 = c.V1 + c.V0;
                            c.S2 = mem.ReadU32(c.S2);
                            c.V0 = c.A2 - c.T0;
                            mem.WriteU16(c.S2 + 8, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 6);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU16(c.S2 + 10, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 2);
                            c.T2 = c.LO;
                            c.A0 = 0 - c.T2;
                            c.V0 = c.T1 - c.A0;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.T2 - c.T1;
                            mem.WriteU16(c.S2 + 20, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 6);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.A1 - c.T2;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            mem.WriteU16(c.S2 + 22, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 2);
                            c.A1 = c.A1 - c.A0;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.A0 + c.T1;
                            mem.WriteU16(c.S2 + 32, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 6);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.T0 - c.T3;
                            mem.WriteU16(c.S2 + 34, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 2);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.T3 + c.T0;
                            mem.WriteU16(c.S2 + 44, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 6);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
                            // Entity byte 132 minus 32 goes to bytes 4, 16, 17, 28, 29, 40 and 41,
                            // and byte 132 itself goes to bytes 6, 18, 30 and 42. For example, 200
                            // gives 168. For record four, only bytes 17, 29 and 41 get the reduced
                            // value.
                            c.V0 = mem.ReadU8(c.S3 + 132);
                            c.A1 = (uint)((int)c.A1 >> 12);
                            c.V0 = c.V0 - 32;
                            mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 40, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 28, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 16, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                            c.V0 = mem.ReadU8(c.S3 + 132);
                            c.A0 = c.A0 - c.T1;
                            mem.WriteU8(c.S2 + 42, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 30, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 18, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 6, (byte)(c.V0 & 0xFF));
                            c.V0 = mem.ReadU16(c.S3 + 2);
                            c.S2 = mem.ReadU32(c.S2);
                            c.V0 = c.V0 + c.A1;
                            mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 6);
                            c.A0 = (uint)((int)c.A0 >> 12);
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S2 + 10, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = c.T0 - c.A2;
                            c.V1 = mem.ReadU16(c.S3 + 2);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.T3 - c.T0;
                            mem.WriteU16(c.S2 + 20, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 6);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU16(c.S2 + 22, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 2);
                            c.A2 = c.A2 + c.T0;
                            c.V0 = c.V0 + c.A3;
                            mem.WriteU16(c.S2 + 32, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 6);
                            c.A2 = (uint)((int)c.A2 >> 12);
                            c.V0 = c.V0 + c.A2;
                            mem.WriteU16(c.S2 + 34, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = c.T1 - c.T2;
                            c.V1 = mem.ReadU16(c.S3 + 2);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.T2 + c.T1;
                            mem.WriteU16(c.S2 + 44, (ushort)(c.V1 & 0xFFFF));
                            c.V1 = mem.ReadU16(c.S3 + 6);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S3 + 132);
                            c.V0 = c.V0 - 32;
                            mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                            c.V0 = mem.ReadU8(c.S3 + 132);
                            mem.WriteU8(c.S2 + 42, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 30, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 18, (byte)(c.V0 & 0xFF));
                            mem.WriteU8(c.S2 + 6, (byte)(c.V0 & 0xFF));
                        }
                    } else {
                        // Step 1 writes a square of half-size h (offset 124) around x (offset 2)
                        // and y (offset 6): (8,10) = (x-h, y-h), (20,22) = (x+h, y-h), (32,34) =
                        // (x-h, y+h), (44,46) = (x+h, y+h). For example, x=100, y=50, h=4 gives x
                        // values 96 and 104 and y values 46 and 54.
                        c.V0 = 1;
                        if (c.V1 == c.V0) {
                            c.V0 = mem.ReadU16(c.S3 + 2);
                            c.V1 = mem.ReadU16(c.S3 + 124);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S2 + 32, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 2);
                            c.V1 = mem.ReadU16(c.S3 + 124);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S2 + 20, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 6);
                            c.V1 = mem.ReadU16(c.S3 + 124);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S2 + 10, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S3 + 6);
                            c.V1 = mem.ReadU16(c.S3 + 124);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S2 + 34, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                } else {
                    // Step 2 writes the same square for record one using half-size 124, then for
                    // record two using 126. It then writes the rotated shapes for records three
                    // and four with the same formulas as step 3, but without the byte writes based
                    // on 132.
                    c.V0 = mem.ReadU16(c.S3 + 2);
                    c.V1 = mem.ReadU16(c.S3 + 124);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S2 + 32, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 2);
                    c.V1 = mem.ReadU16(c.S3 + 124);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.V1 = mem.ReadU16(c.S3 + 124);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 10, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.V1 = mem.ReadU16(c.S3 + 124);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 34, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 2);
                    c.V1 = mem.ReadU16(c.S3 + 126);
                    c.S2 = mem.ReadU32(c.S2);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S2 + 32, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 2);
                    c.V1 = mem.ReadU16(c.S3 + 126);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.V1 = mem.ReadU16(c.S3 + 126);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 10, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.V1 = mem.ReadU16(c.S3 + 126);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 34, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 130);
                    c.RA = 2148990560;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 130);
                    c.S0 = c.V0;
                    c.RA = 2148990572;
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 128);
                    c.T2 = c.V0;
                    long product = (long)(int)c.T2 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.T0 = c.LO;
                    product = (long)(int)c.S0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.T3 = c.LO;
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0) c.V0 = c.V1 + 7;
                    c.V0 = (uint)((int)c.V0 >> 3);
                    product = (long)(int)c.T2 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.T1 = c.LO;
                    c.A3 = 0 - c.T0;
                    c.A2 = 0 - c.T3;
                    product = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.A3 - c.A2;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.A1 = 0 - c.T1;
                    c.A3 = c.A3 - c.T3;
                    c.A3 = (uint)((int)c.A3 >> 12);
                    c.V1 = mem.ReadU16(c.S3 + 2);
                    c.S2 = mem.ReadU32(c.S2);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.A2 - c.T0;
                    mem.WriteU16(c.S2 + 8, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 10, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 2);
                    c.T2 = c.LO;
                    c.A0 = 0 - c.T2;
                    c.V0 = c.T1 - c.A0;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.T2 - c.T1;
                    mem.WriteU16(c.S2 + 20, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.A1 - c.T2;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.A1 = c.A1 - c.A0;
                    mem.WriteU16(c.S2 + 22, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 2);
                    c.A1 = (uint)((int)c.A1 >> 12);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.A0 + c.T1;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    mem.WriteU16(c.S2 + 32, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.A0 = c.A0 - c.T1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.T0 - c.T3;
                    mem.WriteU16(c.S2 + 34, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.T3 + c.T0;
                    mem.WriteU16(c.S2 + 44, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 2);
                    c.S2 = mem.ReadU32(c.S2);
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.A0 = (uint)((int)c.A0 >> 12);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S2 + 10, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = c.T0 - c.A2;
                    c.V1 = mem.ReadU16(c.S3 + 2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.T3 - c.T0;
                    mem.WriteU16(c.S2 + 20, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 22, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 2);
                    c.A2 = c.A2 + c.T0;
                    c.V0 = c.V0 + c.A3;
                    mem.WriteU16(c.S2 + 32, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.A2 = (uint)((int)c.A2 >> 12);
                    c.V0 = c.V0 + c.A2;
                    mem.WriteU16(c.S2 + 34, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = c.T1 - c.T2;
                    c.V1 = mem.ReadU16(c.S3 + 2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.T2 + c.T1;
                    mem.WriteU16(c.S2 + 44, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
                }
                // The 16-record loop runs only while 142 is nonzero; it becomes 1 when the
                // countdown at 124 reaches zero. It is cleared here and rebuilt from bit 3 of each
                // record during the loop.
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 142);
                c.S4 = 0;
                if (c.V0 != 0) {
                    c.S2 = mem.ReadU32(c.S3 + 136);
                    mem.WriteU16(c.S3 + 142, (ushort)(0 & 0xFFFF));
                    // S4 walks index 0 to 15 while S2 follows links starting at record five, whose
                    // address was saved at 136. Only the record whose index equals offset 140 is
                    // restarted this call; every other record fades.
                    do {
                        Interrupts.Poll(c, m);
                        bool spawned = false;
                        bool hide = false;
                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 140);
                        if (c.S4 == c.V0) {
                            // Adding 31, masking to 16 bits and comparing unsigned against 319
                            // accepts 144 values from -31 to 287 as signed 16-bit numbers. For
                            // example, 300 gives 331 and fails, and -40 gives 65527 and fails. The
                            // same test applies to 146, and a failure hides the record without
                            // spawning.
                            c.V0 = mem.ReadU16(c.S3 + 144);
                            c.V0 = c.V0 + 31;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (c.V0 < 319) ? 1u : 0u;
                            if (c.V0 == 0) {
                                hide = true;
                            } else {
                                c.V0 = mem.ReadU16(c.S3 + 146);
                                c.V0 = c.V0 + 31;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (c.V0 < 319) ? 1u : 0u;
                                c.V1 = 128;
                                if (c.V0 == 0) {
                                    hide = true;
                                } else {
                                    c.V0 = mem.ReadU16(c.S2 + 50);
                                    // Restarting a record sets its byte 4 to 128 and clears bit 3
                                    // at halfword 50.
                                    mem.WriteU8(c.S2 + 4, (byte)(c.V1 & 0xFF));
                                    c.V0 = c.V0 & 65527;
                                    mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                                    // Indexes 0, 4, 8 and 12 get a larger turn, rand modulo 512
                                    // plus 512, giving 512–1023. The others get rand modulo 128
                                    // plus 128, giving 128–255. The +511 or +127 before the shift
                                    // pair makes the modulo round toward zero for negative inputs.
                                    c.V0 = c.S4 & 3;
                                    if (c.V0 == 0) {
                                        c.RA = 2148991656;
                                        SoTN_main.rand(c, m);
                                        c.V1 = c.V0;
                                        if ((int)c.V1 < 0) c.V0 = c.V1 + 511;
                                        c.V0 = (uint)((int)c.V0 >> 9);
                                        c.V0 = c.V0 << 9;
                                        c.V0 = c.V1 - c.V0;
                                        c.A1 = c.V0 + 512;
                                    } else {
                                        c.RA = 2148991700;
                                        SoTN_main.rand(c, m);
                                        c.V1 = c.V0;
                                        if ((int)c.V1 < 0) c.V0 = c.V1 + 127;
                                        c.V0 = (uint)((int)c.V0 >> 7);
                                        c.V0 = c.V0 << 7;
                                        c.V0 = c.V1 - c.V0;
                                        c.A1 = c.V0 + 128;
                                    }
                                    // Folds the difference 134 - 148 into -2048 to 2048 by adding
                                    // or subtracting 4096. A positive result negates the turn, so
                                    // the angle moves toward 148 the short way. For example, 134 =
                                    // 100 and 148 = 4000 give -3900, which folds to 196 and is
                                    // positive, so the angle decreases and wraps down toward 4000.
                                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 134);
                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 148);
                                    c.V1 = c.V1 - c.V0;
                                    c.V0 = c.V1;
                                    if ((int)c.V1 < 0) c.V0 = 0 - c.V0;
                                    c.V0 = ((int)c.V0 < 2049) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        if ((int)c.V1 < 0) {
                                            c.V1 = c.V1 + 4096;
                                        } else {
                                            c.V1 = c.V1 - 4096;
                                        }
                                    }
                                    c.S4 += 1;
                                    if ((int)c.V1 > 0) c.A1 = 0 - c.A1;
                                    c.A0 = mem.ReadU16(c.S3 + 134);
                                    c.A0 = c.A0 + c.A1;
                                    c.A0 = c.A0 & 4095;
                                    // The new heading is masked into 0–4095 before it is stored
                                    // and fed to rsin and rcos.
                                    mem.WriteU16(c.S3 + 134, (ushort)(c.A0 & 0xFFFF));
                                    c.RA = 2148991828;
                                    SoTN_main.rsin(c, m);
                                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 134);
                                    c.S0 = c.V0;
                                    c.RA = 2148991840;
                                    SoTN_main.rcos(c, m);
                                    c.T2 = c.V0;
                                    c.A0 = c.S3;
                                    // Builds the record's pairs around the origin (144, 146) from
                                    // sine and cosine scaled by 8 and 16, then shifted right by
                                    // 12. With cos = 4096 and sin = 0, the x values are x, x+16, x
                                    // and x+16, and the y values are y-8, y-8, y+8 and y+8. The
                                    // origin then advances by 16 along x.
                                    c.A3 = c.S0 << 3;
                                    c.V1 = (uint)((int)c.A3 >> 12);
                                    c.T0 = c.T2 << 3;
                                    c.A1 = 0 - c.T0;
                                    c.A2 = 0 - c.A3;
                                    c.T2 = c.T2 << 4;
                                    c.T1 = c.S0 << 4;
                                    c.A3 = c.T2 - c.A3;
                                    c.V0 = mem.ReadU16(c.S3 + 144);
                                    c.A3 = (uint)((int)c.A3 >> 12);
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = (uint)((int)c.A1 >> 12);
                                    c.A1 = c.T1 + c.A1;
                                    mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 146);
                                    c.A1 = (uint)((int)c.A1 >> 12);
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.S2 + 10, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = c.T2 - c.A2;
                                    c.V0 = (uint)((int)c.V0 >> 12);
                                    c.A2 = (uint)((int)c.A2 >> 12);
                                    c.V1 = mem.ReadU16(c.S3 + 144);
                                    c.T2 = (uint)((int)c.T2 >> 12);
                                    c.V1 = c.V1 + c.V0;
                                    mem.WriteU16(c.S2 + 20, (ushort)(c.V1 & 0xFFFF));
                                    c.V1 = (uint)((int)c.T0 >> 12);
                                    c.V0 = mem.ReadU16(c.S3 + 146);
                                    c.T0 = c.T1 + c.T0;
                                    c.V0 = c.V0 + c.A1;
                                    mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 144);
                                    c.T0 = (uint)((int)c.T0 >> 12);
                                    c.V0 = c.V0 + c.A2;
                                    mem.WriteU16(c.S2 + 32, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 146);
                                    c.T1 = (uint)((int)c.T1 >> 12);
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.S2 + 34, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 144);
                                    c.A1 = 73;
                                    c.V0 = c.V0 + c.A3;
                                    mem.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
                                    c.V1 = mem.ReadU16(c.S3 + 146);
                                    c.V0 = 128;
                                    mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                                    c.V1 = c.V1 + c.T0;
                                    mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 144);
                                    // The entity's halfwords at 2 and 6 are saved sign-extended in
                                    // S0 and S1 and replaced by the advanced origin.
                                    // RicCreateEntFactoryFromEntity is then called with A0 =
                                    // entity, A1 = 73 and A2 = 0, and the original halfwords are
                                    // restored from S0 and S1 afterwards.
                                    c.S0 = (uint)(short)mem.ReadU16(c.S3 + 2);
                                    c.V0 = c.V0 + c.T2;
                                    mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 146);
                                    c.S1 = (uint)(short)mem.ReadU16(c.S3 + 6);
                                    c.V0 = c.V0 + c.T1;
                                    mem.WriteU16(c.S3 + 146, (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = mem.ReadU16(c.S3 + 144);
                                    c.V1 = mem.ReadU16(c.S3 + 146);
                                    c.A2 = 0;
                                    mem.WriteU16(c.S3 + 2, (ushort)(c.V0 & 0xFFFF));
                                    mem.WriteU16(c.S3 + 6, (ushort)(c.V1 & 0xFFFF));
                                    c.RA = 2148992092;
                                    RicCreateEntFactoryFromEntity(c, m);
                                    mem.WriteU16(c.S3 + 2, (ushort)(c.S0 & 0xFFFF));
                                    mem.WriteU16(c.S3 + 6, (ushort)(c.S1 & 0xFFFF));
                                    spawned = true;
                                }
                            }
                        } else {
                            // A record that is not being restarted has byte 4 lowered by 8, since
                            // adding 248 wraps within a byte. For example, 128 becomes 120. Once
                            // the byte drops below 32, which is the thirteenth decrease from 128,
                            // bit 3 is set.
                            c.V0 = mem.ReadU8(c.S2 + 4);
                            c.V0 = c.V0 + 248;
                            mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
                            c.V0 = mem.ReadU8(c.S2 + 4);
                            c.V0 = (c.V0 < 32) ? 1u : 0u;
                            hide = c.V0 != 0;
                        }
                        if (!spawned) {
                            if (hide) {
                                c.V0 = mem.ReadU16(c.S2 + 50);
                                c.V0 = c.V0 | 8;
                                mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                            }
                            c.S4 += 1;
                        }
                        // Copies byte 4 into bytes 5, 6, 16, 17, 18, 28, 29, 30, 40, 41 and 42.
                        // Then (halfword 50 >> 3) ^ 1 & 1 is 1 exactly when bit 3 is clear, and it
                        // is ORed into 142. As a result, 142 ends nonzero if any of the 16 records
                        // is still unhidden.
                        c.V1 = mem.ReadU16(c.S2 + 50);
                        c.V0 = mem.ReadU8(c.S2 + 4);
                        c.V1 = c.V1 >> 3;
                        c.V1 = c.V1 ^ 1;
                        mem.WriteU8(c.S2 + 42, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 30, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 18, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 6, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 41, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 29, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 17, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 5, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 40, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 28, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S2 + 16, (byte)(c.V0 & 0xFF));
                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 142);
                        c.V1 = c.V1 & 1;
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU16(c.S3 + 142, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = ((int)c.S4 < 16) ? 1u : 0u;
                        // Moves to the next link. The loop reads sixteen links from record five,
                        // the same records that setup initialised.
                        c.S2 = mem.ReadU32(c.S2);
                    } while (c.V0 != 0);
                    // Offset 140 steps 0 to 15 and resets to 0 at 16. Each record of the run is
                    // therefore restarted once per 16 calls that reach this loop.
                    c.V0 = mem.ReadU16(c.S3 + 140);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 140, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S3 + 140, (ushort)(0 & 0xFFFF));
                    }
                }
            }
            // Reloads RA and S0–S4 from the slots written on entry and releases the 40-byte frame.
            c.RA = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 40;
        }
    }
}
