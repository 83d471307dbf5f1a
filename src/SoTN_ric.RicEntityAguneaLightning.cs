/*
 * Runs one frame of an entity whose pointer arrives in A0 and stays in S5. The halfword at
 * entity+44 is the step; for steps below 7 a handler address is read from a table. Six handler
 * addresses are run inline, each walking a chain of 15 linked records that starts at the record
 * index saved in entity+100; any other address goes to Dispatcher.Call. The first step obtains
 * that index and builds the records, placing four corners per record from GetAguneaLightningAngle,
 * rcos and rsin. Later steps rewrite record fields, count frames in entity+124, and the last one
 * fades the records before DestroyEntity_ric frees the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_ric {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityAguneaLightning(CpuContext c, IMemory m) {
            // m must really be a PSMemory, otherwise this cast throws InvalidCastException before
            // any register or memory is touched.
            PSMemory _m = (PSMemory)m;
            // Opens an 80-byte frame. Bytes 40..79 hold the callee-preserved registers restored at
            // the end, and bytes 16..35 are scratch for the angle call's buffers and the 16-bit
            // value passed as its second argument.
            c.SP -= 80u;
            _m.WriteU32(c.SP + 60u, c.S5);
            // S5 keeps the entity pointer for the whole method, since A0 is reused for call
            // arguments.
            c.S5 = c.A0;
            _m.WriteU32(c.SP + 76u, c.RA);
            _m.WriteU32(c.SP + 72u, c.FP);
            _m.WriteU32(c.SP + 68u, c.S7);
            _m.WriteU32(c.SP + 64u, c.S6);
            _m.WriteU32(c.SP + 56u, c.S4);
            _m.WriteU32(c.SP + 52u, c.S3);
            _m.WriteU32(c.SP + 48u, c.S2);
            _m.WriteU32(c.SP + 44u, c.S1);
            _m.WriteU32(c.SP + 40u, c.S0);
            // The step is the halfword at entity+44. Values 7 and above skip every branch and go
            // straight to the register restore.
            c.V1 = _m.ReadU16(c.S5 + 44u);
            c.V0 = (c.V1 < 7u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Handler address = word at 0x80150000 + 0x6BF0 + step*4. For example, step 2
                // reads the word 8 bytes into the table.
                c.At = 0x80150000u;
                c.At += c.V0;
                c.V0 = _m.ReadU32(c.At + 0x6BF0u);
                uint target = c.V0;
                // Only these six addresses have bodies here. Any other table entry is handed to
                // Dispatcher.Call with the current registers, and the method returns at once.
                if (target != 0x80170978u && target != 0x80170CC8u && target != 0x80170D20u
                    && target != 0x80170DE4u && target != 0x80170E30u && target != 0x80170E88u) {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
                // Each branch records its outcome in these flags, so the shared tail bumps the
                // step or frees the entity exactly once.
                bool advance = false;
                bool destroy = false;
                if (target == 0x80170978u) {
                    // Step 0x80170978 calls the function whose address is stored at 0x80040000 -
                    // 0x3848, with arguments 4 and 15, and keeps the result as a record index.
                    c.A0 = 4u;
                    c.V0 = 0x80040000u;
                    c.V0 = _m.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 15u;
                    c.RA = 0x80170990u;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits and saved at entity+100. A value of
                    // -1 (a returned 0xFFFF) takes the destroy path instead of building the
                    // records.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0xFFFFFFFFu;
                    _m.WriteU32(c.S5 + 100u, c.V0);
                    if (c.V0 == c.V1) {
                        destroy = true;
                    } else {
                        // Constants for the first loop: S2 counts records, S4=208 and S3=224 are
                        // the two byte values swapped by a coin flip, and S0=128 fills the twelve
                        // repeated bytes.
                        c.S2 = 0u;
                        c.S4 = 208u;
                        c.S3 = 224u;
                        c.S0 = 128u;
                        c.V1 = _m.ReadU32(c.S5 + 100u);
                        // The word 0x04840000 is stored at entity+52 before any record is filled.
                        c.V0 = 0x04840000u;
                        _m.WriteU32(c.S5 + 52u, c.V0);
                        // First record address = 0x80086FEC + index*52, built from shifts as
                        // ((index*3)*4 + index)*4. For example, index 2 gives 0x80086FEC + 104.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FECu;
                        c.S1 = c.V0 + c.V1;
                        c.V0 = 0x1Au;
                        // Fills 15 records. Each pass writes fixed halfwords, random bytes and the
                        // twelve shared bytes, then moves on through the pointer in the record's
                        // first word. S2 is tested after its increment, so passes run for S2 =
                        // 1..15.
                        do {
                            // Polled once per pass here and in every loop below, so pending
                            // interrupts get a chance to run during long walks.
                            Interrupts.Poll(c, m);
                            _m.WriteU16(c.S1 + 26u, (ushort)c.V0);
                            c.V0 = 0x194u;
                            _m.WriteU16(c.S1 + 14u, (ushort)c.V0);
                            c.RA = 0x801709F4u;
                            SoTN_main.rand(c, m);
                            // Signed division by 5 through multiplication by 0x66666667: HI
                            // shifted right by 1, minus the sign bit, is the quotient. For
                            // example, rand 13 gives HI=5, then 2, so the remainder is 13-10=3.
                            c.V1 = 0x66660000u;
                            c.V1 = c.V1 | 0x6667u;
                            {
                                long _p = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.V1 = (uint)((int)c.V0 >> 31);
                            c.A0 = c.HI;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.A0 = c.A0 - c.V1;
                            c.V1 = c.A0 << 2;
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V0 - c.V1;
                            // Remainder*16 gives the offsets. With remainder 3 the value is 48, so
                            // bytes +36/+12 get 48-0x70 = -64 (0xC0) and bytes +48/+24 get 48-0x50
                            // = -32 (0xE0).
                            c.V0 = c.V0 << 4;
                            c.V1 = c.V0 - 0x70u;
                            c.V0 = c.V0 - 0x50u;
                            _m.WriteU8(c.S1 + 36u, (byte)c.V1);
                            _m.WriteU8(c.S1 + 12u, (byte)c.V1);
                            _m.WriteU8(c.S1 + 48u, (byte)c.V0);
                            _m.WriteU8(c.S1 + 24u, (byte)c.V0);
                            c.RA = 0x80170A3Cu;
                            SoTN_main.rand(c, m);
                            // The low bit of a second random value decides which pair, +25/+13 or
                            // +49/+37, gets 208 and which gets 224.
                            c.V0 = c.V0 & 0x00000001u;
                            if (c.V0 != 0u) {
                                _m.WriteU8(c.S1 + 25u, (byte)c.S4);
                                _m.WriteU8(c.S1 + 13u, (byte)c.S4);
                                _m.WriteU8(c.S1 + 49u, (byte)c.S3);
                                _m.WriteU8(c.S1 + 37u, (byte)c.S3);
                            } else {
                                _m.WriteU8(c.S1 + 25u, (byte)c.S3);
                                _m.WriteU8(c.S1 + 13u, (byte)c.S3);
                                _m.WriteU8(c.S1 + 49u, (byte)c.S4);
                                _m.WriteU8(c.S1 + 37u, (byte)c.S4);
                            }
                            c.S2 = c.S2 + 1u;
                            c.V0 = 0xC1u;
                            _m.WriteU16(c.S1 + 38u, (ushort)c.V0);
                            c.V0 = 0x20Cu;
                            _m.WriteU16(c.S1 + 50u, (ushort)c.V0);
                            // The compare is made here, but the break waits until the next record
                            // pointer has been loaded, so S1 always ends one link past the last
                            // record written.
                            c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                            _m.WriteU8(c.S1 + 42u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 41u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 40u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 30u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 29u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 28u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 18u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 17u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 16u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 6u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 5u, (byte)c.S0);
                            _m.WriteU8(c.S1 + 4u, (byte)c.S0);
                            // Follows the chain: the first word of each record is the address of
                            // the next record.
                            c.S1 = _m.ReadU32(c.S1);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V0 = 0x1Au;
                        } while (true);
                        c.V0 = 0x1Au;
                        // The second pass starts again at the same first record, recomputed from
                        // the index at entity+100.
                        c.V1 = _m.ReadU32(c.S5 + 100u);
                        c.S0 = _m.ReadU16(c.S5 + 48u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FECu;
                        c.S1 = c.V0 + c.V1;
                        // Base value = ((halfword at entity+48) >> 8) << 9, minus 0x100, plus a
                        // random remainder modulo 512. For example, halfword 0x0400 and rand 1000
                        // give 2048 - 256 + 488 = 2280, stored as a halfword at SP+32.
                        c.S0 = c.S0 >> 8;
                        c.S0 = c.S0 << 9;
                        c.RA = 0x80170AF4u;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        c.S0 = c.S0 - 0x100u;
                        // Adding 0x1FF before the arithmetic shift when the random value is
                        // negative makes the modulo-512 remainder round toward zero, so its sign
                        // follows the random value.
                        if ((int)c.V1 < 0) {
                            c.V0 = c.V1 + 0x1FFu;
                        }
                        c.V0 = (uint)((int)c.V0 >> 9);
                        c.V0 = c.V0 << 9;
                        c.V0 = c.V1 - c.V0;
                        c.S0 = c.S0 + c.V0;
                        _m.WriteU16(c.SP + 32u, (ushort)c.S0);
                        c.RA = 0x80170B1Cu;
                        SoTN_main.rand(c, m);
                        // A third random value is kept in FP and passed to srand at the start of
                        // every pass, so each of the 15 passes begins from that same seed.
                        c.FP = c.V0;
                        c.S2 = 0u;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = c.FP;
                            c.RA = 0x80170B2Cu;
                            SoTN_main.srand(c, m);
                            // Arguments for GetAguneaLightningAngle: A0 points at SP+16, with
                            // entity halfwords +2 and +6 copied into SP+18 and SP+22 first. A1 is
                            // the sign-extended base value, A2 the sign-extended pass number, and
                            // A3 points at SP+24.
                            c.A0 = c.SP + 16u;
                            c.S6 = 0x8u;
                            c.A2 = c.S2 << 16;
                            c.A2 = (uint)((int)c.A2 >> 16);
                            c.A3 = c.SP + 24u;
                            c.T4 = _m.ReadU16(c.SP + 32u);
                            c.V0 = _m.ReadU16(c.S5 + 2u);
                            c.A1 = c.T4 << 16;
                            _m.WriteU16(c.SP + 18u, (ushort)c.V0);
                            c.V0 = _m.ReadU16(c.S5 + 6u);
                            c.A1 = (uint)((int)c.A1 >> 16);
                            _m.WriteU16(c.SP + 22u, (ushort)c.V0);
                            c.RA = 0x80170B60u;
                            SoTN_ric.GetAguneaLightningAngle(c, m);
                            // After the call, halfwords SP+16 and SP+20 give the point (S3, S7)
                            // added to every corner, SP+24 supplies a signed distance read below,
                            // and the returned V0 is the angle.
                            c.S3 = _m.ReadU16(c.SP + 16u);
                            c.S7 = _m.ReadU16(c.SP + 20u);
                            c.S0 = c.V0;
                            // S6 is 8 except 2 on the first pass. S4 is 8 for passes 0..6 and 2
                            // from pass 7 on. S2 still holds the old pass number here.
                            if (c.S2 == 0u) {
                                c.S6 = 0x2u;
                            }
                            c.V0 = ((int)c.S2 < 7) ? 1u : 0u;
                            c.S4 = 0x2u;
                            if (c.V0 != 0u) {
                                c.S4 = 0x8u;
                            }
                            // The angle is sign-extended, then rcos's result is kept in S0 and
                            // rsin's in V0 for the products below.
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 0x80170B94u;
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S0;
                            c.S0 = c.V0;
                            c.RA = 0x80170BA0u;
                            SoTN_main.rsin(c, m);
                            // Let c=cos, s=sin, w1=S6, w2=S4 and d = the signed halfword at SP+24.
                            // The products are combined, shifted right 12 (arithmetic) and added
                            // to (S3, S7), giving +8/+10 = (s*w1, -c*w1), +32/+34 = (-s*w1, c*w1),
                            // +20/+22 = (c*d + s*w2, s*d - c*w2) and +44/+46 = (c*d - s*w2, s*d +
                            // c*w2). So the first pair sits w1 either side of the point across the
                            // angle, and the second pair sits w2 either side of the spot at
                            // distance d along it.
                            c.T2 = c.S6;
                            c.V1 = 0u - c.T2;
                            {
                                long _p = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.A1 = c.LO;
                            {
                                long _p = (long)(int)c.S0 * (long)(int)c.V1;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.T1 = c.LO;
                            c.A2 = (uint)(short)_m.ReadU16(c.SP + 24u);
                            {
                                long _p = (long)(int)c.S0 * (long)(int)c.A2;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.T0 = c.LO;
                            c.T3 = c.S4;
                            c.A0 = 0u - c.T3;
                            {
                                long _p = (long)(int)c.V0 * (long)(int)c.A0;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.V1 = c.LO;
                            {
                                long _p = (long)(int)c.V0 * (long)(int)c.A2;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.A3 = c.LO;
                            {
                                long _p = (long)(int)c.S0 * (long)(int)c.A0;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.A0 = c.LO;
                            {
                                long _p = (long)(int)c.V0 * (long)(int)c.T2;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.A2 = c.LO;
                            {
                                long _p = (long)(int)c.S0 * (long)(int)c.T2;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            // S2 is bumped in mid-sequence, and the end-of-loop test uses the new
                            // value, so exactly 15 passes run.
                            c.S2 = c.S2 + 1u;
                            c.T2 = c.LO;
                            c.A1 = 0u - c.A1;
                            c.A1 = (uint)((int)c.A1 >> 12);
                            {
                                long _p = (long)(int)c.V0 * (long)(int)c.T3;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.A1 = c.S3 + c.A1;
                            _m.WriteU16(c.S1 + 8u, (ushort)c.A1);
                            c.T1 = (uint)((int)c.T1 >> 12);
                            c.T1 = c.S7 + c.T1;
                            _m.WriteU16(c.S1 + 10u, (ushort)c.T1);
                            c.V1 = c.T0 - c.V1;
                            c.V1 = (uint)((int)c.V1 >> 12);
                            c.V1 = c.S3 + c.V1;
                            _m.WriteU16(c.S1 + 20u, (ushort)c.V1);
                            c.A0 = c.A3 + c.A0;
                            c.A0 = (uint)((int)c.A0 >> 12);
                            // LO still holds s*w2 from the multiply just above. The c*w2 product
                            // is read later, once its own multiply is done.
                            c.V0 = c.LO;
                            c.A0 = c.S7 + c.A0;
                            _m.WriteU16(c.S1 + 22u, (ushort)c.A0);
                            {
                                long _p = (long)(int)c.S0 * (long)(int)c.T3;
                                c.LO = (uint)_p;
                                c.HI = (uint)(_p >> 32);
                            }
                            c.A2 = 0u - c.A2;
                            c.A2 = (uint)((int)c.A2 >> 12);
                            c.A2 = c.S3 + c.A2;
                            _m.WriteU16(c.S1 + 32u, (ushort)c.A2);
                            c.T2 = (uint)((int)c.T2 >> 12);
                            c.T2 = c.S7 + c.T2;
                            _m.WriteU16(c.S1 + 34u, (ushort)c.T2);
                            c.T0 = c.T0 - c.V0;
                            c.T0 = (uint)((int)c.T0 >> 12);
                            c.T0 = c.S3 + c.T0;
                            _m.WriteU16(c.S1 + 44u, (ushort)c.T0);
                            c.V0 = c.LO;
                            c.A3 = c.A3 + c.V0;
                            c.A3 = (uint)((int)c.A3 >> 12);
                            c.A3 = c.S7 + c.A3;
                            c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                            _m.WriteU16(c.S1 + 46u, (ushort)c.A3);
                            c.S1 = _m.ReadU32(c.S1);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V1 = 0x1u;
                        } while (true);
                        // Once the chain is built, entity+126 is set to 1 and V0 receives the
                        // current step for the shared advance.
                        c.V1 = 0x1u;
                        c.V0 = _m.ReadU16(c.S5 + 44u);
                        _m.WriteU16(c.S5 + 126u, (ushort)c.V1);
                        advance = true;
                    }
                } else if (target == 0x80170CC8u || target == 0x80170D20u) {
                    // Step 0x80170CC8 clears bit 3 (mask 0xFFF7) in halfword +50 of all 15 records
                    // and bumps the step itself, then shares the counter code with step
                    // 0x80170D20.
                    if (target == 0x80170CC8u) {
                        c.V0 = _m.ReadU32(c.S5 + 100u);
                        c.S2 = 0u;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 0x80080000u;
                        c.V0 = c.V0 + 0x6FECu;
                        c.S1 = c.V1 + c.V0;
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = _m.ReadU16(c.S1 + 50u);
                            c.S2 = c.S2 + 1u;
                            c.V0 = c.V0 & 0xFFF7u;
                            _m.WriteU16(c.S1 + 50u, (ushort)c.V0);
                            c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                            c.S1 = _m.ReadU32(c.S1);
                        } while (c.V0 != 0u);
                        // This increment is written now. If the counter below also reaches 5, the
                        // shared tail reloads +44 and adds one more, so the step moves by two in a
                        // single frame.
                        c.V0 = _m.ReadU16(c.S5 + 44u);
                        c.V0 = c.V0 + 1u;
                        _m.WriteU16(c.S5 + 44u, (ushort)c.V0);
                    }
                    // The frame counter at entity+124 is compared as a signed halfword. Values
                    // below 5 after the increment are just stored, and nothing else happens this
                    // frame.
                    c.V0 = _m.ReadU16(c.S5 + 124u);
                    c.V0 = c.V0 + 1u;
                    _m.WriteU16(c.S5 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                    c.S2 = 0u;
                    // At 5, every record gets 0x15F at +14 and 0xFF in the twelve shared bytes,
                    // and its bytes at +13 and +37 are lowered by 0x10. Then the counter resets to
                    // 0 and the step advances.
                    if (c.V0 == 0u) {
                        c.A1 = 0x15Fu;
                        c.V0 = _m.ReadU32(c.S5 + 100u);
                        c.A0 = 0xFFu;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 0x80080000u;
                        c.V0 = c.V0 + 0x6FECu;
                        c.S1 = c.V1 + c.V0;
                        do {
                            Interrupts.Poll(c, m);
                            // Both bytes are read before any write, so the -0x10 applies to the
                            // values set earlier (for example, 208 becomes 192) and is copied to
                            // +25 and +49 as well.
                            c.V0 = _m.ReadU8(c.S1 + 13u);
                            c.V1 = _m.ReadU8(c.S1 + 37u);
                            c.S2 = c.S2 + 1u;
                            _m.WriteU16(c.S1 + 14u, (ushort)c.A1);
                            _m.WriteU8(c.S1 + 42u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 41u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 40u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 30u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 29u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 28u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 18u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 17u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 16u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 6u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 5u, (byte)c.A0);
                            _m.WriteU8(c.S1 + 4u, (byte)c.A0);
                            c.V0 = c.V0 - 0x10u;
                            c.V1 = c.V1 - 0x10u;
                            _m.WriteU8(c.S1 + 25u, (byte)c.V0);
                            _m.WriteU8(c.S1 + 13u, (byte)c.V0);
                            c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                            _m.WriteU8(c.S1 + 49u, (byte)c.V1);
                            _m.WriteU8(c.S1 + 37u, (byte)c.V1);
                            c.S1 = _m.ReadU32(c.S1);
                        } while (c.V0 != 0u);
                        c.V0 = _m.ReadU16(c.S5 + 44u);
                        _m.WriteU16(c.S5 + 124u, (ushort)0);
                        advance = true;
                    }
                } else if (target == 0x80170DE4u) {
                    // Step 0x80170DE4 writes 0x194 to +14 of each record and advances. S2 starts
                    // at 1 and the check comes before the write, so the pass with S2 = 15 still
                    // writes before breaking, 15 records in all.
                    c.S2 = 0u;
                    c.V0 = _m.ReadU32(c.S5 + 100u);
                    c.A0 = 0x194u;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S1 = c.V1 + c.V0;
                    c.S2 = c.S2 + 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                        _m.WriteU16(c.S1 + 14u, (ushort)c.A0);
                        c.S1 = _m.ReadU32(c.S1);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = _m.ReadU16(c.S5 + 44u);
                    advance = true;
                } else if (target == 0x80170E30u) {
                    // Step 0x80170E30 is the same 15-record walk as the previous step but writes
                    // 0x15F.
                    c.S2 = 0u;
                    c.V0 = _m.ReadU32(c.S5 + 100u);
                    c.A0 = 0x15Fu;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S1 = c.V1 + c.V0;
                    c.S2 = c.S2 + 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                        _m.WriteU16(c.S1 + 14u, (ushort)c.A0);
                        c.S1 = _m.ReadU32(c.S1);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = _m.ReadU16(c.S5 + 44u);
                    advance = true;
                } else {
                    // The last inline step sets the twelve shared bytes of every record to 0x60 -
                    // counter*4, using the signed counter at entity+124. All 15 records get the
                    // same value: counter 0 gives 96, counter 15 gives 36.
                    c.S2 = 0u;
                    c.V0 = _m.ReadU32(c.S5 + 100u);
                    c.A0 = 0x60u;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S1 = c.V1 + c.V0;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(short)_m.ReadU16(c.S5 + 124u);
                        c.S2 = c.S2 + 1u;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.A0 - c.V0;
                        _m.WriteU8(c.S1 + 42u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 41u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 40u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 30u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 29u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 28u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 18u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 17u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 16u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 6u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 5u, (byte)c.V0);
                        _m.WriteU8(c.S1 + 4u, (byte)c.V0);
                        c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
                        c.S1 = _m.ReadU32(c.S1);
                    } while (c.V0 != 0u);
                    // The counter is bumped after the walk. Once it reaches 16 the entity is
                    // destroyed, so entered with the counter at 0 this step runs for 16 frames,
                    // and the step itself never advances.
                    c.V0 = _m.ReadU16(c.S5 + 124u);
                    c.V0 = c.V0 + 1u;
                    _m.WriteU16(c.S5 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        destroy = true;
                    }
                }
                // Advancing writes back V0 + 1, where V0 is the step that each branch reloaded
                // from entity+44 just before setting the flag.
                if (advance) {
                    c.V0 = c.V0 + 1u;
                    _m.WriteU16(c.S5 + 44u, (ushort)c.V0);
                }
                // DestroyEntity_ric gets the entity pointer in A0. This is reached when the first
                // step's call returned -1 or the fade counter reached 16.
                if (destroy) {
                    c.A0 = c.S5;
                    c.RA = 0x80170F30u;
                    SoTN_ric.DestroyEntity_ric(c, m);
                }
            }
            // Restores the saved registers in the frame and releases its 80 bytes, so S0..S7, FP
            // and RA return to the caller with their values from entry.
            c.RA = _m.ReadU32(c.SP + 76u);
            c.FP = _m.ReadU32(c.SP + 72u);
            c.S7 = _m.ReadU32(c.SP + 68u);
            c.S6 = _m.ReadU32(c.SP + 64u);
            c.S5 = _m.ReadU32(c.SP + 60u);
            c.S4 = _m.ReadU32(c.SP + 56u);
            c.S3 = _m.ReadU32(c.SP + 52u);
            c.S2 = _m.ReadU32(c.SP + 48u);
            c.S1 = _m.ReadU32(c.SP + 44u);
            c.S0 = _m.ReadU32(c.SP + 40u);
            c.SP += 80u;
        }
    }
}
