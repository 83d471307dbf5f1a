/*
 * Update routines here work on an emulated CPU context and its memory: arguments and results pass
 * through registers such as A0, V0 and At, and data sits at fixed addresses. Most methods only
 * hand control to the dispatcher's Call, with target 0 or with the address held in At. The four
 * longer routines take an entity pointer in A0 and save RA and callee-saved registers in a stack
 * frame. Each reads a step counter at entity offset 44 and runs one-time setup through
 * BO5_InitializeEntity when it is 0. On later steps they animate the entity, write camera words
 * near 0x800730C0, or spawn a new entity.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_bo5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80199FC8(CpuContext c, IMemory m) {
            // Only a nonzero At is divided, so a zero divisor never raises DivideByZeroException;
            // in that case LO and HI keep their old values. With a nonzero At the dividend is 0,
            // so LO and HI both become 0 before control passes to the dispatcher with target 0.
            if (c.At != 0) {
                c.LO = (uint) (0u / c.At);
                c.HI = (uint) (0u % c.At);
            }
            Call(c, m, 0u);
        }

        /// <summary>
        /// Sets no registers and hands control to the dispatcher with target 0, so the result
        /// depends entirely on how Call treats address 0; the stubs below that pass 0u behave the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019B51C(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019B708(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019B800(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019B8F8(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019B9F0(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019BBF4(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019C7DC(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019CA54(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019DB14(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019DC38(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019DE50(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019DF48(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        /// <summary>
        /// Jumps to whatever address the caller left in At, so At must hold a valid target on
        /// entry; the following stubs that pass c.At share this contract.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F19C(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F1C8(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F1D4(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F1E4(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F22C(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F2A0(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F2AC(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        /// <summary>
        /// Unlike its neighbours on either side, this stub ignores At and always dispatches to
        /// target 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F2D4(CpuContext c, IMemory m) {
            Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F2E8(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F2F4(CpuContext c, IMemory m) {
            Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FAAC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Reserves a 32-byte frame and saves S1, RA and S0 at SP+20, +24 and +16, because both
            // calls below overwrite RA and the method reuses S0 and S1; the matching restore
            // happens at the end.
            c.SP = (uint) (c.SP - 32);
            mem.WriteU32(c.SP + 20, c.S1);
            // The entity pointer moves from A0 to S1 because A0 is reused as the argument register
            // for the calls.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            // Offset 48 holds a table index and offset 44 the step counter; the counter decides
            // below whether setup runs.
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.A0 = mem.ReadU16(c.S1 + 44);
            // Computes index*20 as ((i<<2)+i)<<2, so each record is 20 bytes starting at
            // 0x80180500; for example, index 3 gives 12+3=15, then 60, so the record is at
            // 0x8018053C.
            c.V0 = (uint) (c.V1 << 2);
            c.V0 = (uint) (c.V0 + c.V1);
            c.V0 = (uint) (c.V0 << 2);
            c.V1 = (uint) (0x80180000);
            c.V1 = (uint) (c.V1 + 0x500);
            // On any nonzero step only the record pointer is set, so the field copies below run
            // only on the setup call.
            if (c.A0 != 0) {
                c.S0 = (uint) (c.V0 + c.V1);
            } else {
                c.S0 = (uint) (c.V0 + c.V1);
                // Passes the block at 0x801804A8 to BO5_InitializeEntity; RA is loaded with the
                // return address the called routine expects.
                c.A0 = (uint) (0x80180000);
                c.A0 = (uint) (c.A0 + 0x4A8);
                c.RA = 0x8019FAF4;
                BO5_InitializeEntity(c, m);
                // Copies the record into the entity: halfwords at record offsets 0, 2, 4 and 6 go
                // to entity offsets 84, 36, 90 and 22, and bytes at 8 and 10 go to offsets 25 and
                // 24. Record bytes 9 and 11 are not read.
                c.V0 = mem.ReadU16(c.S0);
                mem.WriteU16(c.S1 + 84, (ushort) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 2);
                mem.WriteU16(c.S1 + 36, (ushort) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 4);
                mem.WriteU16(c.S1 + 90, (ushort) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                mem.WriteU16(c.S1 + 22, (ushort) c.V0);
                c.V0 = mem.ReadU8(c.S0 + 8);
                mem.WriteU8(c.S1 + 25, (byte) c.V0);
                c.V0 = mem.ReadU8(c.S0 + 10);
                mem.WriteU8(c.S1 + 24, (byte) c.V0);
                // A zero word at record offset 12 leaves entity offset 52 with whatever value it
                // already held, so zero works as "no override".
                c.V0 = mem.ReadU32(c.S0 + 12);
                if (c.V0 != 0) {
                    mem.WriteU32(c.S1 + 52, c.V0);
                }
            }
            // Both paths reach this point: the word at record offset 16 goes to A0 and the entity
            // to A1 for BO5_AnimateEntity, so animation also runs on the setup call.
            c.A0 = mem.ReadU32(c.S0 + 16);
            c.A1 = c.S1;
            c.RA = 0x8019FB5C;
            BO5_AnimateEntity(c, m);
            // Restores the saved registers from the same slots and pops the frame, so SP is back
            // at its entry value for the caller.
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint) (c.SP + 32);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_EntityLockCamera(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.SP = (uint) (c.SP - 32);
            // Same 32-byte frame layout as the routine above, with S0 saved first because it takes
            // the entity pointer straight away.
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity's index from offset 48 for the whole method, and later becomes a
            // row offset; V0 is the step counter.
            c.S1 = mem.ReadU16(c.S0 + 48);
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                // Byte 109 is cleared on every call, both on the setup step and on later steps.
                mem.WriteU8(c.S0 + 109, (byte) 0);
                // Setup step: initializes from 0x8018049C, then uses the index to pick bytes from
                // two byte tables at 0x8018054C (a flag) and 0x80180544.
                c.A0 = (uint) (0x80180000);
                c.A0 = (uint) (c.A0 + 0x49C);
                c.RA = 0x8019FCC4;
                BO5_InitializeEntity(c, m);
                c.V1 = (uint) (c.S1 & 0xFFFF);
                c.At = (uint) (0x80180000);
                c.At = (uint) (c.At + c.V1);
                c.V0 = mem.ReadU8(c.At + 0x54C);
                // A zero flag stores 0 at offset 124, the fixed value 16 in byte 70 and the 0x544
                // table byte in byte 71. A nonzero flag stores the flag at 124 and swaps the
                // bytes: 16 goes in byte 71 and the table byte in 70. For example, with flag 1 and
                // table byte 40, offset 124 is 1, byte 71 is 16 and byte 70 is 40.
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 124, (ushort) c.V0);
                    c.V0 = (uint) (16);
                    mem.WriteU8(c.S0 + 70, (byte) c.V0);
                    c.At = (uint) (0x80180000);
                    c.At = (uint) (c.At + c.V1);
                    c.V0 = mem.ReadU8(c.At + 0x544);
                    mem.WriteU8(c.S0 + 71, (byte) c.V0);
                } else {
                    mem.WriteU16(c.S0 + 124, (ushort) c.V0);
                    c.At = (uint) (0x80180000);
                    c.At = (uint) (c.At + c.V1);
                    c.V1 = mem.ReadU8(c.At + 0x544);
                    c.V0 = (uint) (16);
                    mem.WriteU8(c.S0 + 71, (byte) c.V0);
                    mem.WriteU8(c.S0 + 70, (byte) c.V1);
                }
            } else {
                mem.WriteU8(c.S0 + 109, (byte) 0);
                c.V1 = (uint) (c.S1 & 0xFFFF);
                // The index is masked to 16 bits, so the signed compares never see a negative
                // value. Indices below 4, and those above 6, always reach the update below; 4 and
                // 5 depend on a camera word; 6 depends on an input-style bit.
                c.V0 = (((int) c.V1 < 4) ? 1u : 0u);
                bool locked = false;
                if (c.V0 != 0) {
                    c.V0 = (((int) c.V1 < 6) ? 1u : 0u);
                } else {
                    c.V0 = (((int) c.V1 < 6) ? 1u : 0u);
                    if (c.V0 != 0) {
                        c.V0 = (uint) (6);
                        c.V0 = (uint) (0x80070000);
                        // For index 4 or 5, a nonzero word at 0x800730C0 skips the table update
                        // this call.
                        c.V0 = mem.ReadU32(c.V0 + 0x30C0);
                        locked = c.V0 != 0;
                    } else {
                        c.V0 = (uint) (6);
                        if (c.V1 == c.V0) {
                            // For index 6, when bit 0x10 of the halfword at 0x80097490 is set, the
                            // word at 0x800730C0 is zeroed, 0x800730C8 is set to 0x500 and the
                            // step advances. When the bit is clear the method falls through to the
                            // normal update.
                            c.V0 = (uint) (0x80090000);
                            c.V0 = mem.ReadU16(c.V0 + 0x7490);
                            c.V0 = (uint) (c.V0 & 0x10);
                            if (c.V0 == 0) {
                                c.V0 = (uint) (0x500);
                            } else {
                                c.V0 = (uint) (0x500);
                                c.At = (uint) (0x80070000);
                                mem.WriteU32(c.At + 0x30C0, (uint) (0));
                                c.At = (uint) (0x80070000);
                                mem.WriteU32(c.At + 0x30C8, (uint) (c.V0));
                                c.V0 = mem.ReadU16(c.S0 + 44);
                                c.V0 = (uint) (c.V0 + 1);
                                mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                                locked = true;
                            }
                        }
                    }
                }
                if (!locked) {
                    // Only entities with a nonzero halfword at offset 68 update the camera words;
                    // the result of the call to 0x801AA33C comes back in V0 and selects the row.
                    c.V0 = mem.ReadU16(c.S0 + 68);
                    if (c.V0 != 0) {
                        c.RA = 0x8019FC34;
                        Call(c, m, 0x801AA33C);
                        c.V1 = mem.ReadU16(c.S0 + 124);
                        // Either branch yields 0 or 4: with offset 124 set, bit 1 of V0 gives
                        // (V0&2)<<1; otherwise bit 0 gives (V0&1)<<2. The value picks one of two
                        // four-halfword rows.
                        if (c.V1 != 0) {
                            c.V0 = (uint) (c.V0 & 0x2);
                            c.V1 = (uint) (c.V0 << 1);
                        } else {
                            c.V0 = (uint) (c.V0 & 0x1);
                            c.V1 = (uint) (c.V0 << 2);
                        }
                        // Index*8 plus the row choice counts halfwords and is then doubled to
                        // bytes, so each index owns 16 bytes at 0x80180554. For example, index 2
                        // with row 4 gives 20 halfwords, 40 bytes, so the row starts at
                        // 0x8018057C.
                        c.V0 = (uint) (c.S1 << 3);
                        c.S1 = (uint) (c.V1 + c.V0);
                        c.V0 = (uint) (c.S1 & 0xFFFF);
                        c.V0 = (uint) (c.V0 << 1);
                        c.V1 = (uint) (0x80180000);
                        c.V1 = (uint) (c.V1 + 0x554);
                        c.V0 = (uint) (c.V0 + c.V1);
                        // The four halfwords are zero-extended and stored in order into the words
                        // at 0x800730C0, 0x800730C4, 0x800730C8 and 0x800730CC.
                        c.V1 = mem.ReadU16(c.V0);
                        c.V0 = (uint) (c.V0 + 2);
                        c.At = (uint) (0x80070000);
                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V1));
                        c.V1 = mem.ReadU16(c.V0);
                        c.V0 = (uint) (c.V0 + 2);
                        c.At = (uint) (0x80070000);
                        mem.WriteU32(c.At + 0x30C4, (uint) (c.V1));
                        c.V1 = mem.ReadU16(c.V0);
                        c.At = (uint) (0x80070000);
                        mem.WriteU32(c.At + 0x30C8, (uint) (c.V1));
                        c.V0 = mem.ReadU16(c.V0 + 2);
                        c.At = (uint) (0x80070000);
                        mem.WriteU32(c.At + 0x30CC, (uint) (c.V0));
                    }
                }
            }
            // Restores RA, S1 and S0 and pops the frame on every path, including the setup path.
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint) (c.SP + 32);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FD30(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // The frame also saves S2 at SP+24, because the later-step path keeps the variant in
            // S2 across two calls.
            c.SP = (uint) (c.SP - 32);
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // The top four bits of the 16-bit value at offset 48 form a variant from 0 to 15; for
            // example, 0x3005 gives variant 3.
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = mem.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.S0 = c.V0 >> 12;
                c.A0 = (uint) (0x80180000);
                c.A0 = (uint) (c.A0 + 0x454);
                c.RA = 0x8019FDF4;
                // Setup step: initializes from 0x80180454 and then fills fields from small tables
                // indexed by the variant.
                BO5_InitializeEntity(c, m);
                c.V0 = (uint) (0x80090000);
                // Offset 36 gets the halfword at 0x80097408 minus 20, truncated to 16 bits when
                // stored.
                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                c.V1 = (uint) (c.S0 & 0xFFFF);
                c.V0 = (uint) (c.V0 - 20);
                mem.WriteU16(c.S1 + 36, (ushort) c.V0);
                c.At = (uint) (0x80180000);
                c.At = (uint) (c.At + c.V1);
                // Byte tables at 0x8018061C and 0x801805FC give offsets 24 and 71, and the
                // halfword table at 0x8018060C (variant*2) gives offset 84.
                c.V0 = mem.ReadU8(c.At + 0x61C);
                mem.WriteU8(c.S1 + 24, (byte) c.V0);
                c.At = (uint) (0x80180000);
                c.At = (uint) (c.At + c.V1);
                c.V0 = mem.ReadU8(c.At + 0x5FC);
                mem.WriteU8(c.S1 + 71, (byte) c.V0);
                c.V0 = (uint) (c.V1 << 1);
                c.At = (uint) (0x80180000);
                c.At = (uint) (c.At + c.V0);
                c.A0 = mem.ReadU16(c.At + 0x60C);
                // Offsets 16 and 18 default to 8; only variant 0 overrides them to 2 and also sets
                // byte 70 to 4.
                c.V0 = (uint) (8);
                mem.WriteU16(c.S1 + 16, (ushort) c.V0);
                mem.WriteU16(c.S1 + 18, (ushort) c.V0);
                if (c.V1 != 0) {
                    mem.WriteU16(c.S1 + 84, (ushort) c.A0);
                } else {
                    mem.WriteU16(c.S1 + 84, (ushort) c.A0);
                    c.V0 = (uint) (4);
                    mem.WriteU8(c.S1 + 70, (byte) c.V0);
                    c.V0 = (uint) (2);
                    mem.WriteU16(c.S1 + 16, (ushort) c.V0);
                    mem.WriteU16(c.S1 + 18, (ushort) c.V0);
                }
            } else {
                // Later steps: S2 keeps the variant so it survives the calls, and the word table
                // at 0x801805DC (variant*4) supplies the animation data passed to
                // BO5_AnimateEntity.
                c.S0 = c.V0 >> 12;
                c.S2 = (uint) (c.S0 & 0xFFFF);
                c.V0 = (uint) (c.S2 << 2);
                c.At = (uint) (0x80180000);
                c.At = (uint) (c.At + c.V0);
                c.A0 = mem.ReadU32(c.At + 0x5DC);
                c.A1 = c.S1;
                c.RA = 0x8019FD78;
                BO5_AnimateEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 68);
                // A nonzero halfword at offset 68 starts the break sequence: the function pointer
                // stored at 0x8003C7DC is called with A0 set to 0x634.
                if (c.V0 != 0) {
                    c.V0 = (uint) (0x80040000);
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = (uint) (0x634);
                    c.RA = 0x8019FD9C;
                    Call(c, m, c.V0);
                    // Passes the address range 0x8007D858 to 0x8007EFD8 to BO5_AllocEntity. A zero
                    // result skips all setup of the new entity.
                    c.A0 = (uint) (0x80080000);
                    c.A0 = (uint) (c.A0 - 0x27A8);
                    c.A1 = (uint) (c.A0 + 0x1780);
                    c.RA = 0x8019FDAC;
                    BO5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = (uint) (2);
                    } else {
                        // Calls 0x801A922C with A0=2 and the new entity in A1, then sets the new
                        // entity's offset 48 from the byte table at 0x80180604, indexed by the
                        // variant.
                        c.A0 = (uint) (2);
                        c.A1 = (uint) (c.S0);
                        c.RA = 0x8019FDC0;
                        Call(c, m, 0x801A922C);
                        c.At = (uint) (0x80180000);
                        c.At = (uint) (c.At + c.S2);
                        c.V0 = mem.ReadU8(c.At + 0x604);
                        mem.WriteU16(c.S0 + 48, (ushort) c.V0);
                    }
                    // Runs whether or not allocation succeeded, so the original entity is always
                    // handed to BO5_ReplaceBreakableWithItemDrop once the break sequence starts.
                    c.A0 = c.S1;
                    c.RA = 0x8019FDDC;
                    BO5_ReplaceBreakableWithItemDrop(c, m);
                }
            }
            // Restores RA, S2, S1 and S0 from their slots and pops the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint) (c.SP + 32);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FE84(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Uses a smaller 24-byte frame that saves only RA; the entity stays in A0 throughout,
            // since none of the later-step paths make a call before reading it.
            c.SP = (uint) (c.SP - 24);
            mem.WriteU32(c.SP + 16, c.RA);
            // V1 is the step counter and A1 the selector from offset 48; only step 0 (setup) and
            // step 1 do any work, and higher steps just return.
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.A1 = mem.ReadU16(c.A0 + 48);
            if (c.V1 == 0) {
                c.V0 = (uint) (1);
                // Setup step: initializes from 0x801804A8, the same block used by func_8019FAAC.
                c.A0 = (uint) (0x80180000);
                c.A0 = (uint) (c.A0 + 0x4A8);
                c.RA = 0x8019FEBC;
                BO5_InitializeEntity(c, m);
            } else {
                c.V0 = (uint) (1);
                if (c.V1 == c.V0) {
                    // Takes the 16-bit difference between entity offset 6 and the halfword at
                    // 0x800733DE, makes it non-negative and continues only if it is below 32. For
                    // example, 100 and 120 give -20, then 20, which passes.
                    c.V0 = mem.ReadU16(c.A0 + 6);
                    c.V1 = (uint) (0x80070000);
                    c.V1 = mem.ReadU16(c.V1 + 0x33DE);
                    c.V0 = (uint) (c.V0 - c.V1);
                    c.V0 = (uint) (c.V0 << 16);
                    c.V0 = (uint) ((int) c.V0 >> 16);
                    if ((int) c.V0 < 0) {
                        c.V0 = (uint) (0 - c.V0);
                    }
                    c.V0 = (uint) (c.V0 << 16);
                    c.V0 = (uint) ((int) c.V0 >> 16);
                    c.V0 = (((int) c.V0 < 32) ? 1u : 0u);
                    if (c.V0 == 0) {
                        c.V0 = (uint) (c.A1 << 16);
                    } else {
                        // The selector is sign-extended and then compared unsigned against 15, so
                        // negative values and values of 15 or more are rejected, leaving 0 to 14.
                        c.V0 = (uint) (c.A1 << 16);
                        c.V1 = (uint) ((int) c.V0 >> 16);
                        c.V0 = (uint) ((c.V1 < 15u) ? 1u : 0u);
                        if (c.V0 == 0) {
                            c.V0 = (uint) (c.V1 << 2);
                        } else {
                            c.V0 = (uint) (c.V1 << 2);
                            // Reads a code address from the table at 0x8019F568 (0x801A0000 -
                            // 0xA98) at selector*4, and the switch maps it to a case. An address
                            // with no case goes to the dispatcher, and the method returns at once
                            // without popping its frame.
                            c.At = (uint) (0x801A0000);
                            c.At = (uint) (c.At + c.V0);
                            c.V0 = mem.ReadU32(c.At - 0xA98);
                            bool lowerBound = false;
                            bool advance = false;
                            switch (c.V0) {
                                case 0x8019FF28:
                                    // Every case compares the word at 0x800973F0 with a threshold.
                                    // Here a value above 640 stores 0x280 at 0x800730C8 and,
                                    // through lowerBound, decrements 0x800730B8. For example, 700
                                    // gives 0x800730C8=640.
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 641) ? 1u : 0u);
                                    if (c.V0 != 0) {
                                        c.V1 = (uint) (0x280);
                                    } else {
                                        c.V1 = (uint) (0x280);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B8);
                                        lowerBound = true;
                                    }
                                    break;
                                case 0x8019FF50:
                                    // When the value is below 384, stores 0x180 at 0x800730C0 and
                                    // increments the word at 0x800730B0; otherwise nothing changes
                                    // and the step stays at 1.
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 384) ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.V1 = (uint) (0x180);
                                    } else {
                                        c.V1 = (uint) (0x180);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B0);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V1));
                                        c.V0 = (uint) (c.V0 + 1);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30B0, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x8019FF8C:
                                    // Same pattern as the 384 case, with threshold and stored
                                    // value 256 (0x100).
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 256) ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.V1 = (uint) (0x100);
                                    } else {
                                        c.V1 = (uint) (0x100);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B0);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V1));
                                        c.V0 = (uint) (c.V0 + 1);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30B0, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x8019FFC8:
                                    // Below 128, only 0x800730C0 is set to 0x80; the counter at
                                    // 0x800730B0 is left alone.
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 128) ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.V0 = (uint) (0x80);
                                    } else {
                                        c.V0 = (uint) (0x80);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x8019FFF0:
                                    // Above 1152, stores 0x480 at 0x800730C8 and advances; the
                                    // case at 0x801A0018 repeats this exactly.
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 1153) ? 1u : 0u);
                                    if (c.V0 != 0) {
                                        c.V0 = (uint) (0x480);
                                    } else {
                                        c.V0 = (uint) (0x480);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C8, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x801A0018:
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 1153) ? 1u : 0u);
                                    if (c.V0 != 0) {
                                        c.V0 = (uint) (0x480);
                                    } else {
                                        c.V0 = (uint) (0x480);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C8, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x801A0040:
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 128) ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.V0 = (uint) (0x80);
                                    } else {
                                        c.V0 = (uint) (0x80);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x801A0068:
                                    // Above 640, stores 0x280 at 0x800730C8 and advances without
                                    // touching 0x800730B8, unlike the lowerBound cases with the
                                    // same threshold.
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 641) ? 1u : 0u);
                                    if (c.V0 != 0) {
                                        c.V0 = (uint) (0x280);
                                    } else {
                                        c.V0 = (uint) (0x280);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C8, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x801A0090:
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 384) ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.V1 = (uint) (0x180);
                                    } else {
                                        c.V1 = (uint) (0x180);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B0);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V1));
                                        c.V0 = (uint) (c.V0 + 1);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30B0, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x801A00CC:
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 641) ? 1u : 0u);
                                    if (c.V0 != 0) {
                                        c.V1 = (uint) (0x280);
                                    } else {
                                        c.V1 = (uint) (0x280);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B8);
                                        lowerBound = true;
                                    }
                                    break;
                                case 0x801A00F4:
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 384) ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.V1 = (uint) (0x180);
                                    } else {
                                        c.V1 = (uint) (0x180);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B0);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30C0, (uint) (c.V1));
                                        c.V0 = (uint) (c.V0 + 1);
                                        c.At = (uint) (0x80070000);
                                        mem.WriteU32(c.At + 0x30B0, (uint) (c.V0));
                                        advance = true;
                                    }
                                    break;
                                case 0x801A0130:
                                    // The lowerBound pattern with a higher limit: above 768, 0x300
                                    // goes to 0x800730C8.
                                    c.V0 = (uint) (0x80090000);
                                    c.V0 = mem.ReadU32(c.V0 + 0x73F0);
                                    c.V0 = (((int) c.V0 < 769) ? 1u : 0u);
                                    if (c.V0 != 0) {
                                        c.V1 = (uint) (0x300);
                                    } else {
                                        c.V1 = (uint) (0x300);
                                        c.V0 = (uint) (0x80070000);
                                        c.V0 = mem.ReadU32(c.V0 + 0x30B8);
                                        lowerBound = true;
                                    }
                                    break;
                                default:
                                    Call(c, m, c.V0);
                                    return;
                            }
                            // V1 holds the stored limit and V0 the word read from 0x800730B8, so
                            // this writes the limit and the decremented counter.
                            if (lowerBound) {
                                c.At = (uint) (0x80070000);
                                mem.WriteU32(c.At + 0x30C8, (uint) (c.V1));
                                c.V0 = (uint) (c.V0 - 1);
                                c.At = (uint) (0x80070000);
                                mem.WriteU32(c.At + 0x30B8, (uint) (c.V0));
                            }
                            // Moving the step from 1 to 2 means the check above never repeats; a
                            // case whose threshold is not met leaves the step at 1, so it is tried
                            // again on the next call.
                            if (lowerBound || advance) {
                                c.V0 = mem.ReadU16(c.A0 + 44);
                                c.V0 = (uint) (c.V0 + 1);
                                mem.WriteU16(c.A0 + 44, (ushort) c.V0);
                            }
                        }
                    }
                }
            }
            // Restores RA and pops the 24-byte frame on every path except the dispatched default,
            // which returns earlier.
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = (uint) (c.SP + 24);
        }
    }
}
