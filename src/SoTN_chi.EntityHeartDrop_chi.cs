/*
 * Four per-frame routines run entity records held in emulated console memory, with arguments and
 * results passed in the CpuContext registers. Each routine sets up a frame on the emulated stack,
 * saves RA and any S registers there, and restores them at one shared exit. Three of them take an
 * entity pointer in A0 and use the halfword at +44 as a step that picks which phase runs on this
 * call. The collision helper instead takes a list of offsets and returns a bit mask in V0. Calls
 * to function pointers read from memory go through Dispatcher.Call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        /// <summary>
        /// Keeps the entity pointer in A2 for the whole call. Step 0 either destroys the entity or
        /// installs a handler at +184; every path that does not destroy the entity ends by calling
        /// that handler with the entity in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe static void EntityHeartDrop_chi(CpuContext c, IMemory m) {
            var ioc = (PSMemory)m;
            // A 24-byte frame with RA at SP+16; both exits join at loc_1360, which restores RA and
            // pops the frame.
            c.SP -= 24u;
            c.A2 = c.A0;
            ioc.WriteU32(c.SP + 16u, c.RA);
            c.V0 = ioc.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) {
                // On nonzero steps V0 becomes step<5 and survives to the test after loc_ reload
                // below, so only steps 1 to 4 run the flag-setting block.
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                // The +48 parameter plus 176 is a bit index into a byte table, saved at +180 for
                // later steps; for example parameter 3 gives index 179.
                c.V0 = ioc.ReadU16(c.A2 + 48u);
                c.A0 = c.V0 + 176u;
                c.V0 = c.A0;
                ioc.WriteU16(c.A2 + 180u, (ushort)c.V0);
                c.V0 &= 65535u;
                c.V0 >>= 3;
                // The table sits at 0x80040000 minus 16660; index 179 reads byte 22 (179>>3) and
                // tests bit 3 (179&7).
                c.At = 2147745792u;
                c.At += c.V0;
                c.V0 = ioc.ReadU8(c.At - 16660u);
                c.V1 = c.A0 & 7u;
                c.V0 = (uint)((int)c.V0 >> (int)c.V1);
                c.V0 &= 1u;
                if (c.V0 == 0u) {
                    c.A0 = c.A0 - 176u;
                } else {
                    // When that bit is already set the entity is destroyed at once, and the jump
                    // to loc_1360 skips the handler call.
                    c.A0 = c.A0 - 176u;
                    c.A0 = c.A2;
                    c.RA = 2149206664u;
                    DestroyEntity_chi(c, m);
                    goto loc_1360;
                }
                // The original +48 value indexes a halfword table at 0x80180000+2532, two bytes
                // per entry.
                c.V0 = c.A0 & 65535u;
                c.V0 <<= 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.A0 = ioc.ReadU16(c.At + 2532u);
                // Entries below 128 install the handler at 0x801A0000+11436; entries of 128 or
                // more install the one at +14016 and drop 128, so an entry of 130 leaves 2.
                c.V0 = (uint)(c.A0 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2149187584u;
                    c.V0 += 11436u;
                    ioc.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149187584u;
                    c.V0 += 14016u;
                    ioc.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 = c.A0 - 128u;
                }
                // The reduced entry is stored back into +48 with bit 15 set, for example 2 becomes
                // 32770.
                c.V0 = 32768u;
                c.V0 = c.A0 + c.V0;
                ioc.WriteU16(c.A2 + 48u, (ushort)c.V0);
                goto loc_1350;
            }
            c.A0 = ioc.ReadU16(c.A2 + 180u);
            // For steps 1 to 4, a nonzero byte at +72 sets the same table bit that step 0 tests
            // and forces the step to 5. This makes the block run at most once, and a later entity
            // with the same index is destroyed during its setup.
            if (c.V0 != 0u) {
                c.V0 = ioc.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u) {
                    c.A1 = c.A0 >> 3;
                } else {
                    c.A1 = c.A0 >> 3;
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At += c.A1;
                    c.V1 = ioc.ReadU8(c.At - 16660u);
                    c.V0 <<= (int)c.A0;
                    c.V1 |= c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At += c.A1;
                    ioc.WriteU8(c.At - 16660u, (byte)c.V1);
                    ioc.WriteU16(c.A2 + 44u, (ushort)c.V0);
                }
            }
// Each frame that reaches here calls the handler installed at +184 with the entity in A0.
loc_1350:
            c.V0 = ioc.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149206848u;
            Dispatcher.Call(c, m, c.V0);
loc_1360:
            c.RA = ioc.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// A five-step state machine. Step 0 reads two size bytes, step 1 builds graphics nodes
        /// around the entity, step 2 draws text into a buffer and uploads it, step 3 moves node
        /// edges over 8 frames, and step 4 waits out a lifetime. S0 holds the entity throughout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe static void EntityMessageBox_chi(CpuContext c, IMemory m) {
            var ioc = (PSMemory)m;
            // An 80-byte frame; S0 to S3 and RA are saved at SP+56 to SP+72 and restored at
            // loc_1740.
            c.SP -= 80u;
            ioc.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            ioc.WriteU32(c.SP + 72u, c.RA);
            ioc.WriteU32(c.SP + 68u, c.S3);
            ioc.WriteU32(c.SP + 64u, c.S2);
            ioc.WriteU32(c.SP + 60u, c.S1);
            // Steps below 5 jump through a word table at 0x801A0000-19860 indexed by step*4. Steps
            // of 5 or more fall straight to the exit and do nothing.
            c.V1 = ioc.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At += c.V0;
                c.V0 = ioc.ReadU32(c.At - 19860u);
                // The five known table values map onto the step labels; any other value is called
                // through the dispatcher instead.
                switch (c.V0) {
                    case 2149206936u: goto loc_1454;
                    case 2149207164u: goto loc_14F8;
                    case 2149207640u: goto loc_158C;
                    case 2149207856u: goto loc_160C;
                    case 2149208116u: goto loc_1678;
                }
                Dispatcher.Call(c, m, c.V0); return;
loc_1454:
                c.A0 = 2149056512u;
                c.A0 += 1564u;
                c.RA = 2149206952u;
                InitializeEntity_chi(c, m);
                c.V1 = 65536u;
                c.V0 = ioc.ReadU32(c.S0 + 52u);
                c.A0 = ioc.ReadU16(c.S0 + 48u);
                // Bit 16 of the flags at +52 is set and bit 27 is toggled.
                c.V0 |= c.V1;
                c.V1 = 134217728u;
                c.V0 ^= c.V1;
                // A zero at +48 is replaced by 96, which step 4 uses as the number of frames to
                // wait.
                if (c.A0 != 0u) {
                    ioc.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    ioc.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    ioc.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Calls the function pointer stored at 0x80040000-14408 with A0=4 and A1=3 and
                // sign-extends the 16-bit result. A result of -1 stores step 0, so the call is
                // retried next frame.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = ioc.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149207016u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    ioc.WriteU16(c.S0 + 44u, (ushort)0);
                    goto loc_1740;
                }
                // Multiplies the index by 52 using shifts (i, 3i, 12i, 13i, 52i); index 2 gives
                // 104, so the record is at 0x80080000+28652+104. The index is saved at +100 so
                // later steps can find the same record.
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = ioc.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                ioc.WriteU32(c.S0 + 100u, c.A0);
                c.V0 |= c.V1;
                if (c.A1 == 0u) {
                    ioc.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    ioc.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                    // Walks the list starting at the record itself, following each node's first
                    // word until it reads zero, and writes 8 to +50 of every node.
                    do {
                        Interrupts.Poll(c, m);
                        ioc.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.A1 = ioc.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
                // The pointer at +124 points at two size bytes: the first goes to +128 and the
                // second to +130. The pointer is then moved past them so step 2 reads the text
                // bytes that follow.
                c.A0 = ioc.ReadU32(c.S0 + 124u);
                c.V0 = ioc.ReadU8(c.A0);
                ioc.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = ioc.ReadU32(c.S0 + 124u);
                c.V1 = ioc.ReadU8(c.A0 + 1u);
                c.V0 += 2u;
                ioc.WriteU32(c.S0 + 124u, c.V0);
                ioc.WriteU16(c.S0 + 130u, (ushort)c.V1);
                goto loc_1740;
// Step 1 clears a rectangle at (0,384), 64 wide and +130 tall, passing zero for the three
// remaining ClearImage arguments.
loc_14F8:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                ioc.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 64u;
                ioc.WriteU16(c.SP + 32u, (ushort)0);
                ioc.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = ioc.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                ioc.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.RA = 2149207212u;
                SoTN_main.ClearImage(c, m);
                // Recomputes the same 52-byte record address from the index saved at +100.
                c.V1 = ioc.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                    c.A0 = 128u;
                    // A2 counts nodes from 0 and A0 holds 128, the value written into the colour
                    // bytes below.
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.A2 != 0u) {
                            c.V0 = 3u;
                        } else {
                            // The first node, the record itself, gets its corner at the entity
                            // position minus half the sizes; x 128 with size 80 gives 88.
                            c.V0 = 3u;
                            c.V0 = 6u;
                            ioc.WriteU8(c.A1 + 7u, (byte)c.V0);
                            c.V0 = 16u;
                            ioc.WriteU16(c.A1 + 26u, (ushort)c.V0);
                            c.V0 = ioc.ReadU16(c.S0 + 128u);
                            c.V1 = ioc.ReadU16(c.S0 + 2u);
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            ioc.WriteU16(c.A1 + 8u, (ushort)c.V1);
                            c.V0 = ioc.ReadU16(c.S0 + 130u);
                            c.V1 = ioc.ReadU16(c.S0 + 6u);
                            ioc.WriteU8(c.A1 + 12u, (byte)0);
                            ioc.WriteU8(c.A1 + 13u, (byte)c.A0);
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            ioc.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            c.V0 = ioc.ReadU8(c.S0 + 128u);
                            ioc.WriteU8(c.A1 + 24u, (byte)c.V0);
                            c.V1 = ioc.ReadU8(c.S0 + 130u);
                            c.V0 = 417u;
                            ioc.WriteU16(c.A1 + 14u, (ushort)c.V0);
                            c.V0 = 509u;
                            ioc.WriteU16(c.A1 + 38u, (ushort)c.V0);
                            c.V0 = 8u;
                            ioc.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            ioc.WriteU8(c.A1 + 25u, (byte)c.V1);
                            goto loc_1724;
                        }
                        // The other nodes get four coordinate pairs at (8,10), (20,22), (32,34)
                        // and (44,46), with x widened by 4 on each side. For x 128 and size 80
                        // this gives 84 and 172, and all their colour bytes start at 0.
                        ioc.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V1 = ioc.ReadU16(c.S0 + 128u);
                        c.V0 = ioc.ReadU16(c.S0 + 2u);
                        c.V1 >>= 1;
                        c.V0 -= c.V1;
                        c.V0 -= 4u;
                        ioc.WriteU16(c.A1 + 32u, (ushort)c.V0);
                        ioc.WriteU16(c.A1 + 8u, (ushort)c.V0);
                        c.V1 = ioc.ReadU16(c.S0 + 128u);
                        c.V0 = ioc.ReadU16(c.S0 + 2u);
                        ioc.WriteU8(c.A1 + 40u, (byte)0);
                        ioc.WriteU8(c.A1 + 28u, (byte)0);
                        ioc.WriteU8(c.A1 + 16u, (byte)0);
                        ioc.WriteU8(c.A1 + 4u, (byte)0);
                        ioc.WriteU8(c.A1 + 41u, (byte)0);
                        ioc.WriteU8(c.A1 + 29u, (byte)0);
                        ioc.WriteU8(c.A1 + 17u, (byte)0);
                        ioc.WriteU8(c.A1 + 5u, (byte)0);
                        ioc.WriteU8(c.A1 + 42u, (byte)0);
                        ioc.WriteU8(c.A1 + 30u, (byte)0);
                        ioc.WriteU8(c.A1 + 18u, (byte)0);
                        ioc.WriteU8(c.A1 + 6u, (byte)0);
                        c.V1 >>= 1;
                        c.V0 += c.V1;
                        c.V0 += 4u;
                        ioc.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        ioc.WriteU16(c.A1 + 20u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 is placed above the entity at y minus half +130 minus 4, and has
                        // the third byte of each colour group set to 128. Later nodes are placed
                        // below at y plus half plus 4 and use the second byte, so y 100 and size
                        // 32 give 80 or 120.
                        if (c.A2 == c.V0) {
                            c.V1 = ioc.ReadU16(c.S0 + 130u);
                            c.V0 = ioc.ReadU16(c.S0 + 6u);
                            ioc.WriteU8(c.A1 + 42u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 30u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 18u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 6u, (byte)c.A0);
                            c.V1 >>= 1;
                            c.V0 -= c.V1;
                            c.V0 -= 4u;
                        } else {
                            c.V1 = ioc.ReadU16(c.S0 + 130u);
                            c.V0 = ioc.ReadU16(c.S0 + 6u);
                            ioc.WriteU8(c.A1 + 41u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 29u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 17u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 5u, (byte)c.A0);
                            c.V1 >>= 1;
                            c.V0 += c.V1;
                            c.V0 += 4u;
                        }
                        ioc.WriteU16(c.A1 + 46u, (ushort)c.V0);
                        ioc.WriteU16(c.A1 + 34u, (ushort)c.V0);
                        ioc.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        ioc.WriteU16(c.A1 + 10u, (ushort)c.V0);
                        c.V0 = 508u;
                        ioc.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 17u;
                        ioc.WriteU16(c.A1 + 50u, (ushort)c.V0);
loc_1724:
                        c.A1 = ioc.ReadU32(c.A1);
                        if (c.A1 == 0u) break;
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Advances the step from 1 to 2 through the shared store at loc_166C.
                c.V0 = ioc.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto loc_166C;
// Step 2 zeroes (+128/2)*(+130) bytes of the buffer at 0x80080000-4124; sizes 80 and 32 clear 1280
// bytes.
loc_158C:
                c.V0 = ioc.ReadU16(c.S0 + 128u);
                c.V1 = ioc.ReadU16(c.S0 + 130u);
                c.V0 >>= 1;
                var LOHI3 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(LOHI3);
                c.HI = (uint)(LOHI3 >> 32);
                c.S2 = 2148007936u;
                c.S2 -= 4124u;
                c.S1 = c.S2;
                c.A0 = ioc.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                // A product of zero or less skips clearing entirely. Because the loop writes
                // before it compares, a positive product clears exactly that many bytes.
                if ((int)c.V0 <= 0) {
                    ioc.WriteU16(c.SP + 40u, (ushort)0);
                } else {
                    ioc.WriteU16(c.SP + 40u, (ushort)0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        ioc.WriteU8(c.S1, (byte)0);
                        c.V0 = ioc.ReadU16(c.S0 + 128u);
                        c.V1 = ioc.ReadU16(c.S0 + 130u);
                        c.V0 >>= 1;
                        var LOHI = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(LOHI);
                        c.HI = (uint)(LOHI >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.S1 = c.S1 + 1u;
                    }
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                // Reads the text until a zero byte. A byte of 1 moves the output and resets the
                // halfword cursor at SP+40. Any other byte calls BlitChar_chi with the text
                // pointer, cursor address, row start and half of +128, and the V0 it returns
                // becomes the next text pointer.
                c.S3 = 1u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ioc.ReadU8(c.A0);
                    if (c.V0 == 0u) {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    if (c.V0 != c.S3) {
                        c.A1 = c.SP + 40u;
                    } else {
                        c.A1 = c.SP + 40u;
                        c.V0 = ioc.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        ioc.WriteU16(c.SP + 40u, (ushort)0);
                        c.V0 <<= 3;
                        // The new row start is measured from the buffer start and not from the
                        // current row, so with +128 of 80 it is 640 bytes in.
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    c.A3 = ioc.ReadU16(c.S0 + 128u);
                    c.A2 = c.S1;
                    c.A3 >>= 1;
                    c.RA = 2149207800u;
                    BlitChar_chi(c, m);
                    c.A0 = c.V0;
                }
                // LoadTPage gets the buffer, 0 in A1 and A2, x 0 in A3, and y 384 with the two
                // sizes on the stack at SP+16 to SP+24. This is the same area that step 1 cleared.
                c.A0 = c.S2;
                c.V0 = 384u;
                ioc.WriteU32(c.SP + 16u, c.V0);
                c.V0 = ioc.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                ioc.WriteU32(c.SP + 20u, c.V0);
                c.V0 = ioc.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                ioc.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149207848u;
                SoTN_main.LoadTPage(c, m);
                goto loc_1710;
// Step 3 increments the counter at +134 each frame and shifts node edges by (+130+8)*counter/8.
// Adding 7 makes a negative product round toward zero; size 32 at counter 3 gives 15.
loc_160C:
                c.V0 = ioc.ReadU16(c.S0 + 134u);
                c.V1 = ioc.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                ioc.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.At = 2148007936u;
                c.At += c.V0;
                c.A1 = ioc.ReadU32(c.At + 28652u);
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // The first node reached here, through the record's first word, gets its
                        // lower y pair (+34, +46) set to +10 plus the shift, and byte +18 lowered
                        // by 16 and copied to +6.
                        if (c.A2 == 0u) {
                            c.V0 = ioc.ReadU16(c.S0 + 130u);
                            c.V1 = ioc.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            var LOHI2 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)(LOHI2);
                            c.HI = (uint)(LOHI2 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 += 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = ioc.ReadU16(c.A1 + 10u);
                            c.A0 = ioc.ReadU8(c.A1 + 18u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            ioc.WriteU16(c.A1 + 46u, (ushort)c.V1);
                            ioc.WriteU16(c.A1 + 34u, (ushort)c.V1);
                            ioc.WriteU8(c.A1 + 18u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 6u, (byte)c.A0);
                        } else {
                            c.V0 = ioc.ReadU16(c.S0 + 130u);
                            c.V1 = ioc.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            var LOHI4 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)(LOHI4);
                            c.HI = (uint)(LOHI4 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 += 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = ioc.ReadU16(c.A1 + 34u);
                            c.A0 = ioc.ReadU8(c.A1 + 41u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            ioc.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            ioc.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            ioc.WriteU8(c.A1 + 41u, (byte)c.A0);
                            ioc.WriteU8(c.A1 + 29u, (byte)c.A0);
                        }
                        c.A1 = ioc.ReadU32(c.A1);
                        if (c.A1 == 0u) break;
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // The step stays at 3 until the counter reaches 8, so this phase lasts 8 frames.
                c.V1 = ioc.ReadU16(c.S0 + 134u);
                c.V0 = 8u;
                if (c.V1 != c.V0) goto loc_1740;
// Shared by steps 2 and 3: resets the counter at +134 to 0 and advances the step.
loc_1710:
                c.V0 = ioc.ReadU16(c.S0 + 44u);
                ioc.WriteU16(c.S0 + 134u, (ushort)0);
                c.V0 = c.V0 + 1u;
loc_166C:
                ioc.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto loc_1740;
// Step 4 zeroes the halfword at record+50 (28702 is 28652+50) each frame. It destroys the entity
// once +48 is less than the counter, so with the default 96 that happens on the 97th frame of this
// step.
loc_1678:
                c.V1 = ioc.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.At = 2148007936u;
                c.At += c.V0;
                ioc.WriteU16(c.At + 28702u, (ushort)0);
                c.V0 = ioc.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                ioc.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V1 = ioc.ReadU16(c.S0 + 134u);
                c.V0 = ioc.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149208204u;
                    DestroyEntity_chi(c, m);
                }
            }
// Every step that returns normally restores the saved registers here.
loc_1740:
            c.RA = ioc.ReadU32(c.SP + 72u);
            c.S3 = ioc.ReadU32(c.SP + 68u);
            c.S2 = ioc.ReadU32(c.SP + 64u);
            c.S1 = ioc.ReadU32(c.SP + 60u);
            c.S0 = ioc.ReadU32(c.SP + 56u);
            c.SP += 80u;
        }

        /// <summary>
        /// A0 points at halfword (dx, dy) pairs and A1's low byte chooses whether dx is added to or
        /// subtracted from the x of the entity whose pointer is at 0x80070000-15432. Each resulting
        /// point goes to the function pointer at 0x80040000-14404 with an output buffer at SP+16.
        /// Each probe then contributes one bit to the mask returned in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe static void CheckColliderOffsets_chi(CpuContext c, IMemory m) {
            var ioc = (PSMemory)m;
            c.SP -= 88u;
            ioc.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            ioc.WriteU32(c.SP + 76u, c.S1);
            // S1 collects the result bits and S2 keeps A1 for the direction test.
            c.S1 = 0u;
            ioc.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            ioc.WriteU32(c.SP + 84u, c.RA);
            // Entry goes straight to the terminator test, so an empty list returns 0.
            goto loc_13DC;
loc_13B0:
            Interrupts.Poll(c, m);
            // A zero low byte in A1 gives x = base x minus dx, and anything else gives base x plus
            // dx; base 100 with dx 8 gives 92 or 108.
            if (c.V0 == 0u) {
                // Shifting before each probe puts the first pair's result in the highest used bit.
                c.S1 = c.S1 << 1;
            } else {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = ioc.ReadU32(c.V0 - 15432u);
                c.V0 = ioc.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
                goto loc_1404;
            }
            c.V0 = 2147942400u;
            c.V0 = ioc.ReadU32(c.V0 - 15432u);
            c.V1 = ioc.ReadU16(c.S0);
            c.V0 = ioc.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
loc_1404:
            c.A0 = c.V0;
            // x and y are sign-extended from 16 bits before the call, and y is the base's +6 plus
            // dy.
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = ioc.ReadU32(c.V0 - 15432u);
            c.A2 = c.SP + 16u;
            c.A1 = ioc.ReadU16(c.V0 + 6u);
            c.V0 = ioc.ReadU16(c.S0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 <<= 16;
            c.V0 = 2147745792u;
            c.V0 = ioc.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149208400u;
            Dispatcher.Call(c, m, c.V0);
            // Only bit 0 of the first output word decides the bit for this probe.
            c.V0 = ioc.ReadU32(c.SP + 16u);
            c.V0 &= 1u;
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 2u;
            } else {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 255u;
loc_13DC:
            c.V1 = (uint)(short)ioc.ReadU16(c.S0);
            c.A0 = ioc.ReadU16(c.S0);
            if (c.V1 != c.V0) {
                c.V0 = c.S2 & 255u;
                goto loc_13B0;
            }
            c.V0 = c.S2 & 255u;
            // Returns the low 8 bits of S1. Three pairs giving hit, miss, hit return 5 (binary
            // 101), and results older than the last eight are shifted out.
            c.V0 = c.S1 & 255u;
            c.RA = ioc.ReadU32(c.SP + 84u);
            c.S2 = ioc.ReadU32(c.SP + 80u);
            c.S1 = ioc.ReadU32(c.SP + 76u);
            c.S0 = ioc.ReadU32(c.SP + 72u);
            c.SP += 88u;
        }

        /// <summary>
        /// Follows the entity whose pointer is at +128, spawns a child entity every sixth call, and
        /// destroys itself when that entity's +38 no longer matches the value saved at setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe static void EntityUnkId13_chi(CpuContext c, IMemory m) {
            var ioc = (PSMemory)m;
            c.SP -= 32u;
            ioc.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ioc.WriteU32(c.SP + 24u, c.RA);
            ioc.WriteU32(c.SP + 20u, c.S1);
            c.V1 = ioc.ReadU16(c.S0 + 44u);
            // Step 0 initialises and then falls into step 1 on the same call; any step other than
            // 0 or 1 returns without doing anything.
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto loc_1A74;
                goto loc_19A4;
            }
            c.A0 = 2149056512u;
            c.A0 += 1612u;
            c.RA = 2149208544u;
            InitializeEntity_chi(c, m);
            // Saves the +38 halfword of the entity pointed to by +128 into +140 for the check at
            // the end.
            c.V0 = ioc.ReadU32(c.S0 + 128u);
            c.V0 = ioc.ReadU16(c.V0 + 38u);
            ioc.WriteU16(c.S0 + 140u, (ushort)c.V0);
loc_19A4:
            c.V0 = ioc.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u) {
                ioc.WriteU8(c.S0 + 124u, (byte)c.V1);
            } else {
                ioc.WriteU8(c.S0 + 124u, (byte)c.V1);
                // AllocEntity_chi gets two addresses 6016 bytes apart. A null result skips the
                // child setup, but the counter is still reset.
                c.A0 = 2148007936u;
                c.A0 -= 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149208604u;
                AllocEntity_chi(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149208628u;
                    // CreateEntityFromEntity_chi gets 2, this entity and the new one. The child
                    // then gets 2 at +38, the address 0x801A0000+13600 at +40, and a copy of this
                    // entity's +48.
                    CreateEntityFromEntity_chi(c, m);
                    c.V0 = 2u;
                    ioc.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = 2149187584u;
                    c.V0 += 13600u;
                    ioc.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = ioc.ReadU16(c.S0 + 48u);
                    ioc.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                ioc.WriteU8(c.S0 + 124u, (byte)0);
            }
            // Copies x (+2) and y (+6) from the entity at +128 on every call in steps 0 and 1.
            c.V0 = ioc.ReadU32(c.S0 + 128u);
            c.V1 = ioc.ReadU32(c.S0 + 128u);
            c.V0 = ioc.ReadU16(c.V0 + 2u);
            ioc.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = ioc.ReadU16(c.V1 + 6u);
            c.V1 = ioc.ReadU32(c.S0 + 128u);
            ioc.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = ioc.ReadU16(c.V1 + 38u);
            c.V0 = ioc.ReadU16(c.S0 + 140u);
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149208724u;
                DestroyEntity_chi(c, m);
            }
loc_1A74:
            c.RA = ioc.ReadU32(c.SP + 24u);
            c.S1 = ioc.ReadU32(c.SP + 20u);
            c.S0 = ioc.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
}
