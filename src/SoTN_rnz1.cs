/*
 * Implements entity routines over an emulated CPU context and memory. Each routine takes its
 * arguments from CpuContext registers, saves S0, S1 and RA in a 32-byte stack frame and restores
 * them before returning, and reads and writes entity fields at fixed byte offsets from the entity
 * address passed in A0. The two entity routines branch on the step halfword at offset 44, do
 * one-time setup through RNZ1_InitializeEntity when it is zero, and pick rows from lookup tables
 * indexed by the parameter halfword at offset 48. Three small methods only forward to
 * Dispatcher.Call with fixed targets.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rnz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80181F44(CpuContext c, IMemory m) {
            c.RA = 0x80181F54u;
            Dispatcher.Call(c, m, 0x8C000000u);
            Dispatcher.Call(c, m, 0x00000000u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80181F74(CpuContext c, IMemory m) {
            Dispatcher.Call(c, m, 0x00000000u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80182134(CpuContext c, IMemory m) {
            Dispatcher.Call(c, m, 0x00000000u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityBackgroundBlock(CpuContext c, IMemory mb) {
            // The cast requires the caller to pass a PSMemory; any other IMemory implementation
            // throws InvalidCastException here.
            PSMemory m = (PSMemory)mb;
            // Reserves 32 bytes of stack and saves S0, S1 and RA at offsets 16, 20 and 24, so that
            // the exit sequence can restore them for the caller.
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24u, c.RA);
            m.WriteU32(c.SP + 20u, c.S1);
            c.V1 = m.ReadU16(c.S0 + 48u);
            c.A0 = m.ReadU16(c.S0 + 44u);
            // V0 becomes param * 20 (shift by 2, add once, shift by 2 again), which is the size of
            // one record in the table at 0x80180C9C; for param 2, S1 points at 0x80180CC4.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 3228u;
            // S1 is set in both branches because the animation call after the if reads it.
            if (c.A0 != 0u) {
                c.S1 = c.V0 + c.V1;
            }
            else {
                c.S1 = c.V0 + c.V1;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2916u;
                // RA is loaded with a return address before each direct call, as a real call would
                // leave it for the callee.
                c.RA = 0x801A6314u;
                RNZ1_InitializeEntity(c, m);
                // Copies the record into the entity: the halfwords at record offsets 0, 2, 4 and 6
                // go to entity offsets 84, 36, 90 and 22, and the bytes at 8 and 10 go to offsets
                // 25 and 24.
                c.V0 = m.ReadU16(c.S1 + 0u);
                m.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S1 + 2u);
                m.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S1 + 4u);
                m.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S1 + 6u);
                m.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = m.ReadU8(c.S1 + 8u);
                m.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = m.ReadU8(c.S1 + 10u);
                m.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = m.ReadU32(c.S1 + 12u);
                // A zero word at record offset 12 leaves whatever the entity already holds at
                // offset 52.
                if (c.V0 != 0u) {
                    m.WriteU32(c.S0 + 52u, c.V0);
                }
                c.V1 = m.ReadU16(c.S0 + 48u);
                c.V0 = 1u;
                // Only parameter 1 writes 512 to the halfwords at offsets 26 and 28; the 512
                // loaded in the other branch is never stored.
                if (c.V1 != c.V0) {
                    c.V0 = 512u;
                }
                else {
                    c.V0 = 512u;
                    m.WriteU16(c.S0 + 28u, (ushort)c.V0);
                    m.WriteU16(c.S0 + 26u, (ushort)c.V0);
                }
            }
            // Runs on every call whatever the step: the word at record offset 16 goes to
            // RNZ1_AnimateEntity in A0, with the entity in A1.
            c.A0 = m.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 0x801A6394u;
            RNZ1_AnimateEntity(c, m);
            // Restores the saved registers and releases the frame, reversing the prologue.
            c.RA = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityLockCamera(CpuContext c, IMemory mb) {
            PSMemory m = (PSMemory)mb;
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24u, c.RA);
            m.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the parameter for the whole method; it serves as a byte index into two
            // tables and is later scaled into an index for a third.
            c.S1 = m.ReadU16(c.S0 + 48u);
            c.V0 = m.ReadU16(c.S0 + 44u);
            // Step zero runs setup; any other step may refresh the four words from 0x800730C0 to
            // 0x800730CC.
            if (c.V0 == 0u) {
                m.WriteU8(c.S0 + 109u, (byte)0);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2904u;
                c.RA = 0x801A64FCu;
                RNZ1_InitializeEntity(c, m);
                c.V1 = c.S1 & 0xFFFFu;
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                // The byte at 0x80180D3C + param chooses the layout. When it is zero, 16 goes to
                // offset 70 and the byte from the 0x80180D34 table goes to offset 71; when it is
                // nonzero the two are swapped. That byte is also stored at offset 124 for the row
                // choice below.
                c.V0 = m.ReadU8(c.At + 3388u);
                if (c.V0 == 0u) {
                    m.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.V0 = 16u;
                    m.WriteU8(c.S0 + 70u, (byte)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V1;
                    c.V0 = m.ReadU8(c.At + 3380u);
                    m.WriteU8(c.S0 + 71u, (byte)c.V0);
                }
                else {
                    m.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V1;
                    c.V1 = m.ReadU8(c.At + 3380u);
                    c.V0 = 16u;
                    m.WriteU8(c.S0 + 71u, (byte)c.V0);
                    m.WriteU8(c.S0 + 70u, (byte)c.V1);
                }
            }
            else {
                m.WriteU8(c.S0 + 109u, (byte)0);
                c.V1 = c.S1 & 0xFFFFu;
                // followPlayer starts true, and only parameters 4 to 6 can clear it. Casting a
                // masked halfword to int never gives a negative value, so these signed compares
                // act as unsigned ones.
                bool followPlayer = true;
                // Parameters below 4 fall through with followPlayer still true; the value computed
                // in this branch is not used.
                c.V0 = (int)c.V1 < 4 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = 6u;
                        c.V0 = 0x80070000u;
                        // For parameters 4 and 5, the refresh runs only while the word at
                        // 0x800730C0 is zero.
                        c.V0 = m.ReadU32(c.V0 + 12480u);
                        followPlayer = c.V0 == 0u;
                    }
                    else {
                        c.V0 = 6u;
                        if (c.V1 == c.V0) {
                            // For parameter 6, if bit value 16 of the halfword at 0x80097490 is
                            // set, the code clears 0x800730C0, stores 1280 at 0x800730C8, advances
                            // the step by one and skips the refresh. If the bit is clear, the
                            // refresh runs.
                            c.V0 = 0x80090000u;
                            c.V0 = m.ReadU16(c.V0 + 29840u);
                            c.V0 = c.V0 & 16u;
                            if (c.V0 == 0u) {
                                c.V0 = 1280u;
                            }
                            else {
                                c.V0 = 1280u;
                                c.At = 0x80070000u;
                                m.WriteU32(c.At + 12480u, 0u);
                                c.At = 0x80070000u;
                                m.WriteU32(c.At + 12488u, c.V0);
                                c.V0 = m.ReadU16(c.S0 + 44u);
                                c.V0 = c.V0 + 1u;
                                m.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                followPlayer = false;
                            }
                        }
                    }
                }
                if (followPlayer) {
                    c.V0 = m.ReadU16(c.S0 + 68u);
                    // A zero halfword at offset 68 skips the refresh even when followPlayer is
                    // true.
                    if (c.V0 != 0u) {
                        c.RA = 0x801A646Cu;
                        RNZ1_GetSideToPlayer(c, m);
                        c.V1 = m.ReadU16(c.S0 + 124u);
                        // The result of RNZ1_GetSideToPlayer picks one of two rows. With offset
                        // 124 nonzero, bit 1 is tested; otherwise bit 0 is tested. Either way the
                        // row offset is 0 or 4 halfwords.
                        if (c.V1 != 0u) {
                            c.V0 = c.V0 & 2u;
                            c.V1 = c.V0 << 1;
                        }
                        else {
                            c.V0 = c.V0 & 1u;
                            c.V1 = c.V0 << 2;
                        }
                        // Each parameter owns 8 halfwords (two rows of four) in the table at
                        // 0x80180D44, so the index is param * 8 + row offset, doubled to bytes.
                        // For example, param 2 with row 4 gives 20 halfwords, which is 40 bytes,
                        // at address 0x80180D6C.
                        c.V0 = c.S1 << 3;
                        c.S1 = c.V1 + c.V0;
                        c.V0 = c.S1 & 0xFFFFu;
                        c.V0 = c.V0 << 1;
                        c.V1 = 0x80180000u;
                        c.V1 = c.V1 + 3396u;
                        c.V0 = c.V0 + c.V1;
                        // The row's four halfwords are zero-extended and written as words, in
                        // order, to 0x800730C0, C4, C8 and CC.
                        c.V1 = m.ReadU16(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        c.At = 0x80070000u;
                        m.WriteU32(c.At + 12480u, c.V1);
                        c.V1 = m.ReadU16(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        c.At = 0x80070000u;
                        m.WriteU32(c.At + 12484u, c.V1);
                        c.V1 = m.ReadU16(c.V0 + 0u);
                        c.At = 0x80070000u;
                        m.WriteU32(c.At + 12488u, c.V1);
                        c.V0 = m.ReadU16(c.V0 + 2u);
                        c.At = 0x80070000u;
                        m.WriteU32(c.At + 12492u, c.V0);
                    }
                }
            }
            c.RA = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
