/*
 * Four entity routines run on a register context (CpuContext) and a flat memory (IMemory, used as
 * PSMemory), each following the same MIPS-style pattern: reserve a stack frame below SP, save RA
 * and the S registers it uses, keep the entity address (passed in A0) in an S register, and
 * restore everything at one shared epilogue. Each routine reads the entity's step halfword at
 * +0x2C and parameter halfword at +0x30. On step 0 it calls InitializeEntity_chi with a descriptor
 * address and fills entity fields from tables indexed by the parameter. On later steps it animates
 * or moves the entity. Helpers are reached either as direct _chi methods or through
 * Dispatcher.Call with a target word read from memory near 0x80040000, and arguments and results
 * pass in A0–A3 and V0. Every exit path must reach its epilogue so SP and the saved registers
 * balance.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        /// <summary>
        /// Drives one background-block entity: on step 0 it initialises the entity and copies
        /// fields from its 20-byte parameter entry, and on every call, the first included, it
        /// animates the entity with the script word at entry offset 16.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CHI_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            // The cast requires the memory object to be a PSMemory; any other IMemory throws
            // InvalidCastException here.
            var ps = (PSMemory)m;

            // Prologue: save $S0, $RA, $S1
            c.SP -= 32;
            // The caller's S0, S1 and RA go to SP+0x10, +0x14 and +0x18 and come back from the
            // same slots in the epilogue; S0 then keeps the entity address while A0 is reused for
            // call arguments.
            ps.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x18, c.RA);
            ps.WriteU32(c.SP + 0x14, c.S1);

            // Entry offset = parameter * 20, built as ((p << 2) + p) << 2; for parameter 3 that is
            // (12 + 3) * 4 = 60 = 0x3C, so the entry is at 0x800B0740 + 0x3C = 0x800B077C.
            c.V1 = ps.ReadU16(c.S0 + 0x30);
            c.A0 = ps.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            // Parameter table entry, 20 bytes each
            c.V1 = 0x800B_0000u;
            c.V1 += 0x0740;

            // S1 is set on both paths, because animation below reads the entry whatever the step
            // is; only step 0 runs the copy.
            if (c.A0 != 0)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                // First-time initialisation
                c.S1 = c.V0 + c.V1;
                // A0 carries the descriptor address 0x800B0664 into InitializeEntity_chi; S0 and
                // S1 are read again after the call.
                c.A0 = 0x800B_0000u;
                c.A0 += 0x0664;
                c.RA = 0x8019_B444;
                InitializeEntity_chi(c, m);

                // Halfwords at entry offsets 0, 2, 4 and 6 go to +0x54, +0x24, +0x5A and +0x16,
                // and bytes 8 and 10 go to +0x19 and +0x18; bytes 9 and 11 are not read here.
                c.V0 = ps.ReadU16(c.S1 + 0);
                ps.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 2);
                ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 4);
                ps.WriteU16(c.S0 + 0x5A, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 6);
                ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 8);
                ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 10);
                ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                // A zero word at entry offset 12 leaves +0x34 as InitializeEntity_chi left it;
                // only a nonzero word is stored.
                c.V0 = ps.ReadU32(c.S1 + 12);
                if (c.V0 != 0)
                {
                    ps.WriteU32(c.S0 + 0x34, c.V0);
                }

                // V0 ends up 0x200 on either path, but only parameter 1 stores it, into both +0x1C
                // and +0x1A.
                c.V1 = ps.ReadU16(c.S0 + 0x30);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x200;
                }
                else
                {
                    c.V0 = 0x200;
                    ps.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                }
            }

            // Animate entity
            c.A0 = ps.ReadU32(c.S1 + 16);
            c.A1 = c.S0;
            c.RA = 0x8019_B4C4;
            AnimateEntity_chi(c, m);

            // Epilogue
            c.RA = ps.ReadU32(c.SP + 0x18);
            // Restores run in the opposite role of the prologue, from the same slots, and SP is
            // raised by the same 32 bytes last.
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP += 32;
        }

        // ------------------------------------------------------------------ //
        // CHI_EntityLockCamera
        // ------------------------------------------------------------------ //
        // On the first call initialises the entity and fills bytes 0x46/0x47
        // and halfword 0x7C from per-parameter tables.  Afterwards clears byte
        // 0x6D and, depending on the parameter value, loads four camera words
        // from a table indexed by the side towards the player.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CHI_EntityLockCamera(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // Prologue
            c.SP -= 32;
            ps.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x18, c.RA);
            ps.WriteU32(c.SP + 0x14, c.S1);

            // S1 keeps the parameter for the whole routine: it drives the range tests, the
            // camera-table index and the step-0 byte tables.
            c.S1 = ps.ReadU16(c.S0 + 0x30);
            c.V0 = ps.ReadU16(c.S0 + 0x2C);
            // Step 0 clears +0x6D and then falls past both labels to the initialisation block
            // further down.
            if (c.V0 == 0)
            {
                ps.WriteU8(c.S0 + 0x6D, 0);
            }
            else
            {
                ps.WriteU8(c.S0 + 0x6D, 0);
                c.V1 = c.S1 & 0xFFFFu;
                // The results of the < 4 and < 6 tests are overwritten before use, so parameters 0
                // to 5 all reach the global-word test below; 6 goes to l_guard16 and anything
                // above 6 goes straight to l_side_cfg.
                c.V0 = (c.V1 < 4) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = (c.V1 < 6) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.V1 < 6) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 6;
                    }
                    else
                    {
                        c.V0 = 6;
                        if (c.V1 != c.V0)
                            goto l_side_cfg;
                        goto l_guard16;
                    }
                    // For parameters 0 to 5 a nonzero word at 0x800730C0 means the camera words
                    // are already set, and nothing more is done this call.
                    c.V0 = 0x8007_0000u;
                    c.V0 = ps.ReadU32(c.V0 + 0x30C0);
                    if (c.V0 != 0)
                        goto l_after;
                    goto l_side_cfg;

                l_guard16:
                    {
                        // Parameter 6 checks bit 4 (0x10) of the halfword at 0x80097490; with the
                        // bit clear it falls out to l_side_cfg like other parameters.
                        c.V0 = 0x8009_0000u;
                        c.V0 = ps.ReadU16(c.V0 + 0x7490);
                        c.V0 &= 0x10u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x500;
                        }
                        else
                        {
                            // With the bit set it clears 0x800730C0, stores 0x500 to 0x800730C8
                            // and advances the step at +0x2C, so later calls take the step-nonzero
                            // path with a higher step value.
                            c.V0 = 0x500;
                            c.At = 0x8007_0000u;
                            ps.WriteU32(c.At + 0x30C0, 0u);
                            c.At = 0x8007_0000u;
                            ps.WriteU32(c.At + 0x30C8, c.V0);
                            c.V0 = ps.ReadU16(c.S0 + 0x2C);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                            goto l_after;
                        }
                    }
                }

            l_side_cfg:
                {
                    // A zero halfword at +0x44 leaves the camera words untouched.
                    c.V0 = ps.ReadU16(c.S0 + 0x44);
                    if (c.V0 == 0)
                        goto l_after;

                    c.RA = 0x8019_B59C;
                    GetSideToPlayer_chi(c, m);

                    // A nonzero +0x7C selects bit 1 of the side value and a zero one selects bit
                    // 0; either way the set bit becomes an offset of 4, otherwise 0.
                    c.V1 = ps.ReadU16(c.S0 + 0x7C);
                    if (c.V1 != 0)
                    {
                        c.V0 = c.V0 & 2u;
                        c.V1 = c.V0 << 1;
                    }
                    else
                    {
                        c.V0 = c.V0 & 1u;
                        c.V1 = c.V0 << 2;
                    }

                    // Index = side offset + parameter * 8, in halfwords, so each parameter owns
                    // eight halfwords: two sets of four, one per side. For parameter 2 and offset
                    // 4 the index is 20 and the entry is at 0x800B07A8 + 40 = 0x800B07D0.
                    c.V0 = (uint)((c.S1 & 0xFFFF) << 3);
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFFu;
                    c.V0 <<= 1;
                    c.V1 = 0x800B_0000u;
                    c.V1 += 0x07A8;
                    c.V0 = c.V0 + c.V1; // entry = table + (S1*2)

                    // The four consecutive halfwords are zero-extended and stored as words at
                    // 0x800730C0, C4, C8 and CC in that order.
                    c.V1 = ps.ReadU16(c.V0);
                    c.V0 += 2;
                    c.At = 0x8007_0000u;
                    ps.WriteU32(c.At + 0x30C0, c.V1);

                    c.V1 = ps.ReadU16(c.V0);
                    c.V0 += 2;
                    c.At = 0x8007_0000u;
                    ps.WriteU32(c.At + 0x30C4, c.V1);

                    c.V1 = ps.ReadU16(c.V0);
                    c.At = 0x8007_0000u;
                    ps.WriteU32(c.At + 0x30C8, c.V1);

                    c.V0 = ps.ReadU16(c.V0 + 2);
                    c.At = 0x8007_0000u;
                    ps.WriteU32(c.At + 0x30CC, c.V0);
                    goto l_after;
                }
            }

            // === First call: initialise ===
            c.A0 = 0x800B_0000u;
            c.A0 += 0x0658;
            c.RA = 0x8019_B62C;
            // The descriptor address for this entity type is 0x800B0658; S1 still holds the
            // parameter after the call and is used as a byte index.
            InitializeEntity_chi(c, m);

            c.V1 = c.S1 & 0xFFFFu;
            c.At = 0x800B_0000u;
            c.At += c.V1;
            // Byte 0x800B07A0[parameter] becomes halfword +0x7C, which later picks the side bit in
            // l_side_cfg.
            c.V0 = ps.ReadU8(c.At + 0x07A0);
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                c.At = 0x800B_0000u;
                c.At += c.V1;
                // When +0x7C is nonzero the constant 0x10 goes to +0x47 and table byte
                // 0x800B0798[parameter] to +0x46; when it is zero the two bytes swap places.
                c.V1 = ps.ReadU8(c.At + 0x0798);
                c.V0 = 0x10;
                ps.WriteU8(c.S0 + 0x47, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x46, (byte)c.V1);
                goto l_after;
            }
            c.V0 = 0x10;
            ps.WriteU8(c.S0 + 0x46, (byte)c.V0);
            c.At = 0x800B_0000u;
            c.At += c.V1;
            c.V0 = ps.ReadU8(c.At + 0x0798);
            ps.WriteU8(c.S0 + 0x47, (byte)c.V0);

        l_after:
            // Epilogue
            c.RA = ps.ReadU32(c.SP + 0x18);
            // All paths, including the early returns through l_after, restore from SP+0x10..0x18
            // and release the same 32 bytes.
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP += 32;
        }

        /// <summary>
        /// Handles a breakable object whose type is the parameter's top four bits (0 to 15): step 0
        /// sets its fields from type-indexed tables and creates a companion entity in the slot at
        /// entity+0xBC, every call animates it, and a nonzero +0x44 breaks it into pieces. S3 keeps
        /// the entity and S5 the type across all calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CHI_EntityBreakable(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // Prologue (7 saved regs)
            c.SP -= 48;
            ps.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = c.A0;            // S3 = entity
            ps.WriteU32(c.SP + 0x28, c.RA);
            ps.WriteU32(c.SP + 0x24, c.S5);
            ps.WriteU32(c.SP + 0x20, c.S4);
            ps.WriteU32(c.SP + 0x18, c.S2);
            ps.WriteU32(c.SP + 0x14, c.S1);
            ps.WriteU32(c.SP + 0x10, c.S0);

            // S5 = breakable type (parameter bits 12 and up)
            c.V0 = ps.ReadU16(c.S3 + 0x30);
            // The shift by 12 is done on both paths because the type is needed for the animation
            // table even after initialisation.
            c.V1 = ps.ReadU16(c.S3 + 0x2C);
            if (c.V1 != 0)
            {
                c.S5 = c.V0 >> 12;
            }
            else
            {
                c.S5 = c.V0 >> 12;

                c.A0 = 0x800B0000u;
                c.A0 += 0x0610u;
                // S0 holds the type for table indexing; byte tables are indexed by type, the
                // halfword table by type * 2, the word table by type * 4.
                c.S0 = c.S5 & 0xFFFFu;

                c.RA = 0x8019B6E0;
                InitializeEntity_chi(c, m);

                // +0x24 = 0x70
                c.V0 = 0x70;
                ps.WriteU16(c.S3 + 0x24, (ushort)c.V0);
                // +0x18 = byte table [type]
                c.At = 0x800B0000u;
                c.At += c.S0;
                c.V0 = ps.ReadU8(c.At + 0x878);
                ps.WriteU8(c.S3 + 0x18, (byte)c.V0);
                // +0x47 = byte table [type]; $S1 = $S3 + 0xBC
                c.At = 0x800B0000u;
                c.At += c.S0;
                c.V0 = ps.ReadU8(c.At + 0x858);
                // S1 = entity + 0xBC is an entity-sized slot inside this object; DestroyEntity_chi
                // clears it before CreateEntityFromEntity_chi(0x11, this, slot) fills it.
                c.S1 = c.S3 + 0xBC;
                ps.WriteU8(c.S3 + 0x47, (byte)c.V0);
                // +0x54 = halfword table [type]
                c.V0 = c.S0 << 1;
                c.At = 0x800B0000u;
                c.At += c.V0;
                c.V0 = ps.ReadU16(c.At + 0x868);
                c.A0 = c.S1;
                ps.WriteU16(c.S3 + 0x54, (ushort)c.V0);
                c.RA = 0x8019B72C;
                DestroyEntity_chi(c, m);

                c.A0 = 0x11;
                c.A1 = c.S3;
                c.A2 = c.S1;
                c.RA = 0x8019B73C;
                CreateEntityFromEntity_chi(c, m);

                // Entity+0xC2 is the slot's halfword at offset 6, lowered by 0x20 for nonzero
                // types and by 0x10 for type 0; the slot's parameter (+0x30, entity+0xEC) is set
                // to 1.
                if (c.S0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S3 + 0xC2);
                    c.V0 -= 0x20u;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S3 + 0xC2);
                    c.V0 -= 0x10u;
                }
                ps.WriteU16(c.S3 + 0xC2, (ushort)c.V0);

                c.V0 = 1;
                ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
            }

            // ============================================================== //
            // Animate: $A0 = word table [type] ; $A1 = $S3                    //
            // ============================================================== //
            c.S0 = c.S5 & 0xFFFFu;
            // Example: type 2 reads the animation word at 0x800B0838 + 8 = 0x800B0840.
            c.V0 = c.S0 << 2;
            c.At = 0x800B0000u;
            c.At += c.V0;
            c.A0 = ps.ReadU32(c.At + 0x838);
            c.A1 = c.S3;
            c.RA = 0x8019B784;
            AnimateEntity_chi(c, m);

            // ============================================================== //
            // If +0x44 != 0 the object breaks: spawn the pieces.              //
            // ============================================================== //
            c.V0 = ps.ReadU16(c.S3 + 0x44);
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000u;
                // The call target is the word stored at 0x8003C7DC, called with A0 = 0x62C.
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x62C;
                c.RA = 0x8019B7A8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                // Entity range for allocation
                c.S4 = 0x80080000u;
                // S4 = 0x8007D858 is the start of the range searched by AllocEntity_chi, and A1 =
                // S4 + 0x1780 its end; a zero V0 means no entity was obtained.
                c.S4 -= 0x27A8;

                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x8019B7BC;
                AllocEntity_chi(c, m);
                // The first allocation becomes a type-2 entity from the current one, with
                // parameter = byte 0x800B0860[type] with bit 4 set.
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.RA = 0x8019B7D4;
                    CreateEntityFromCurrentEntity_chi(c, m);
                    c.At = 0x800B0000u;
                    c.At += c.S0;
                    c.V0 = ps.ReadU8(c.At + 0x860);
                    c.V0 |= 0x10u;
                    ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                }

                c.S0 = 0x800B0000u;
                // Each piece takes one (dx, dy) halfword pair from this table. The pointer
                // advances only when a piece is created, so a failed allocation leaves the next
                // piece on the same pair, and the second loop continues from wherever the first
                // stopped.
                c.S0 += 0x0880u;     // piece offsets (x, y pairs)
                c.A0 = c.S4;

                // Four pieces, each offset from the parent
                while (true)
                {
                    // Interrupts are polled once per loop pass.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    c.A1 = c.S4 + 0x1780u;
                    c.RA = 0x8019B800;
                    AllocEntity_chi(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0)
                    {
                        c.A0 = 0x1A;
                    }
                    else
                    {
                        c.A0 = 0x1A;
                        c.A1 = c.S3;
                        c.A2 = c.S1;
                        c.RA = 0x8019B818;
                        CreateEntityFromEntity_chi(c, m);
                        // Each piece starts as a copy made by CreateEntityFromEntity_chi(0x1A,
                        // parent, piece); dx is added to its +0x02 and dy to its +0x06.
                        c.V0 = ps.ReadU16(c.S1 + 0x2);
                        c.V1 = ps.ReadU16(c.S0 + 0x0);
                        c.V0 += c.V1;
                        c.V1 = ps.ReadU16(c.S1 + 0x6);
                        c.S0 += 2;
                        ps.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 0x0);
                        c.S0 += 2;
                        c.V0 = c.V1 + c.V0;
                        // Nonzero types lift the four first pieces by a further 20 on +0x06.
                        if (c.S5 == 0)
                        {
                            ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                            c.V0 -= 20u;
                            ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        }
                        // The piece's parameter is its loop index 0 to 3, written even when an
                        // earlier allocation failed.
                        ps.WriteU16(c.S1 + 0x30, (ushort)c.S2);
                    }
                    c.S2 += 1;
                    c.V0 = (c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;

                    c.A0 = c.S4;
                }

                c.A0 = c.S4;

                // Non-zero type: three more pieces
                if (c.S5 != 0)
                {
                    // S4 is reset to the same range start; these three pieces take parameters 4, 5
                    // and 6, without the extra 20 offset.
                    c.S2 = 0;
                    c.S4 = 0x80080000u;
                    c.S4 -= 0x27A8u;
                    c.A0 = c.S4;

                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                        c.A1 = c.S4 + 0x1780u;
                        c.RA = 0x8019B884;
                        AllocEntity_chi(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 0x1A;
                        }
                        else
                        {
                            c.A0 = 0x1A;
                            c.A1 = c.S3;
                            c.A2 = c.S1;
                            c.RA = 0x8019B89C;
                            CreateEntityFromEntity_chi(c, m);
                            c.V0 = ps.ReadU16(c.S1 + 0x2);
                            c.V1 = ps.ReadU16(c.S0 + 0x0);
                            c.S0 += 2;
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                            c.A0 = ps.ReadU16(c.S0 + 0x0);
                            c.S0 += 2;
                            c.V1 = ps.ReadU16(c.S1 + 0x6);
                            c.V0 = c.S2 + 0x4;
                            ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                            c.V1 = c.V1 + c.A0;
                            ps.WriteU16(c.S1 + 0x6, (ushort)c.V1);
                        }
                        c.S2 += 1;
                        c.V0 = (c.S2 < 3) ? 1u : 0u;
                        if (c.V0 == 0) break;

                        c.A0 = c.S4;
                    }
                    c.A0 = c.S4;
                }

                // ============================================================= //
                // DestroyEntity($S3 + 0xBC), then the routine at 0x801A2684     //
                // ============================================================= //
                c.A0 = c.S3 + 0xBC;
                // The +0xBC slot is cleared before the final dispatched call, which receives the
                // entity in A0.
                c.RA = 0x8019B8E4;
                DestroyEntity_chi(c, m);

                c.A0 = c.S3;
                c.RA = 0x8019B8EC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149197444);
            }

            // Epilogue
            c.RA = ps.ReadU32(c.SP + 0x28);
            c.S5 = ps.ReadU32(c.SP + 0x24);
            c.S4 = ps.ReadU32(c.SP + 0x20);
            c.S3 = ps.ReadU32(c.SP + 0x1C);
            c.S2 = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP += 48;
        }

        /// <summary>
        /// Runs one debris piece: step 0 sets its velocity from parameter, side and random values
        /// and, for parameter 0 only, allocates a primitive, step 1 moves and bounces it and
        /// updates that primitive, and any other step returns at once. S1 keeps the entity across
        /// calls and S0 is reused for the side bit and then the primitive address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CHI_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // Prologue: save $S0, $S1, $RA, frame = 0x48
            c.SP -= 72;
            ps.WriteU32(c.SP + 0x3C, c.S1);
            c.S1 = c.A0;            // S1 = entity
            ps.WriteU32(c.SP + 0x40, c.RA);
            ps.WriteU32(c.SP + 0x38, c.S0);

            // Step 0: initialise, step 1: update, anything else: nothing.
            c.V1 = ps.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                    goto l_epilogue;
                goto l_update;
            }

            // The same descriptor address 0x800B0610 as CHI_EntityBreakable is passed to
            // InitializeEntity_chi.
            c.A0 = 0x800B0000u;
            c.A0 += 0x0610u;

            c.RA = 0x8019B958;
            InitializeEntity_chi(c, m);

            // +0x24 = 0x70
            c.V0 = 0x70;
            ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);

            // +0x56 = parameter + 0x1C, so parameters 0 to 6 give 0x1C to 0x22.
            c.V0 = ps.ReadU16(c.S1 + 0x30);
            c.V1 = 4;

            ps.WriteU16(c.S1 + 0x3C, 0);
            ps.WriteU8(c.S1 + 0x19, (byte)c.V1);
            c.V0 += 0x1Cu;
            ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);

            c.RA = 0x8019B97C;
            GetSideToPlayer_chi(c, m);
            // S0 keeps bit 0 of the side value; it later selects the sign of the X word.
            c.S0 = c.V0 & 1u;

            c.RA = 0x8019B984;
            Random_chi(c, m);
            // The random value masked with 0x1E is even and within 0 to 30, so +0x80 ranges from 8
            // to 38 before any negation.
            c.V0 = c.V0 & 0x1Eu;

            // +0x80 = (rand & 0x1E) + 8, negated when +0x14 != 0
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 += 8u;
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = 0u - c.V0;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            }

            // Parameter >= 4: negate +0x80 again
            c.V0 = ps.ReadU16(c.S1 + 0x30);
            // The two negations combine: with +0x14 nonzero and parameter >= 4 the value ends
            // positive again.
            c.V0 = (c.V0 < 4u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.S1 + 0x80);
                c.V0 = 0u - c.V0;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            }

            // X starts at 0x10000 when the side bit is 1 and at 0xFFFF0000 (-0x10000) when it is
            // 0.
            if (c.S0 != 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFF_0000;
            }
            ps.WriteU32(c.S1 + 0x08, c.V0);   // X word

            c.RA = 0x8019B9D8;
            Random_chi(c, m);
            // The store of A1 to +0x0C below is replaced by the Z word computed after it.
            c.A1 = 0xFFFD_0000;
            c.A0 = 0x8000;
            c.V1 = ps.ReadU32(c.S1 + 0x08);
            c.V0 = c.V0 << 8;               // $V0 = rand * 256

            ps.WriteU32(c.S1 + 0x0C, c.A1);
            c.V1 = c.V1 + c.A0;
            c.A0 = ps.ReadU16(c.S1 + 0x30);
            // X = X + 0x8000 - rand * 256; for side bit 1 and random 0x40 this is 0x10000 + 0x8000
            // - 0x4000 = 0x14000.
            c.V1 = c.V1 - c.V0;
            ps.WriteU32(c.S1 + 0x08, c.V1);

            c.V1 = ps.ReadU16(c.S1 + 0x30);
            // Z = 0xFFFD0000 + ((param >> 1) * 3 << 13); for parameter 5 that is 6 << 13 = 0xC000,
            // giving 0xFFFDC000.
            c.A0 = c.A0 >> 1;
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;             // $V0 = 3*$A0
            c.V0 = c.V0 << 13;
            c.V0 = c.V0 + c.A1;
            ps.WriteU32(c.S1 + 0x0C, c.V0); // Z word

            // Step 2 matches neither step branch at the top, so a parameter-6 piece does nothing
            // on later calls.
            c.V0 = 6;
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
            }
            else
            {
                // Parameter 6: X = 0, Z = 0 and step = 2
                c.V0 = 2;
                ps.WriteU32(c.S1 + 0x08, 0);
                ps.WriteU32(c.S1 + 0x0C, 0);
                ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }

            // +0x64 holds the primitive index; it is cleared for every parameter and only
            // parameter 0 goes on to set it.
            c.V0 = ps.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0)
            {
                ps.WriteU32(c.S1 + 0x64, 0);
                goto l_epilogue;
            }
            ps.WriteU32(c.S1 + 0x64, 0);

            // ==================================================================== //
            // Parameter 0 only: allocate a primitive via the API table.            //
            // ==================================================================== //
            c.A0 = 4;
            c.V0 = 0x80040000u;
            // The allocator is called through the word at 0x8003C7B8 with A0 = 4 and A1 = 2.
            c.V0 = ps.ReadU32(c.V0 - 0x3848);
            c.A1 = 2;
            c.RA = 0x8019BA58;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            // Result -1: no primitive available
            c.V0 = c.V0 << 16;
            // Only the low 16 bits of the result count, sign-extended, so a returned 0xFFFF
            // compares equal to -1 and stops here with +0x64 still 0.
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFF_FFFFu;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto l_epilogue;
            }

            // $S0 = primitive table + index * 52
            c.V0 = c.A1 << 1;
            // Slot address = 0x80086FEC + index * 52, built as (((i << 1) + i) << 2 + i) << 2; for
            // index 3 that is 156 = 0x9C, giving 0x80087088.
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1;

            c.A0 = c.S0;

            // Bit 23 (0x800000) of the flag word at +0x34 is set while the primitive is held; the
            // update path clears it when the primitive is freed.
            c.V0 = ps.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000u;
            ps.WriteU32(c.S1 + 0x64, c.A1);
            c.V0 |= c.V1;
            ps.WriteU32(c.S1 + 0x34, c.V0);

            c.RA = 0x8019BAA4;
            UnkPolyFunc2_chi(c, m);

            // The primitive's word at offset 0 points to a second structure; the writes below go
            // either to the slot itself or through that pointer.
            c.V0 = 26;
            ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = 345;
            ps.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
            c.V0 = 0x40;
            ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
            ps.WriteU8(c.S0 + 0x0C, (byte)c.V0);
            c.V0 = 0x60;
            ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
            ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = 0x20;
            ps.WriteU8(c.S0 + 0x19, 0);
            ps.WriteU8(c.S0 + 0x0D, 0);
            ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
            ps.WriteU8(c.S0 + 0x25, (byte)c.V0);

            // Position from the entity: x + 4, y - 8
            c.V0 = ps.ReadU16(c.S1 + 0x02);
            // The pointed-to structure gets the entity X + 4 at +0x14 and Y - 8 at +0x0A.
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = c.V0 + 4u;
            ps.WriteU16(c.V1 + 0x14, (ushort)c.V0);

            c.V0 = ps.ReadU16(c.S1 + 0x06);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = c.V0 - 8u;
            ps.WriteU16(c.V1 + 0x0A, (ushort)c.V0);

            c.V0 = ps.ReadU32(c.S0);
            // Both size halfwords start at 32 and the byte at +0x2A at 16; the update path grows
            // the first and counts the second down.
            c.V1 = 32;                 ps.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            ps.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = 16;   ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
            c.V0 = 114; ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 55;  ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            goto l_epilogue;

        l_update:
            // Update: move, fall and collide with the floor
            c.RA = 0x8019BB40;
            // MoveEntity_chi runs before the collision query, so the query uses the moved
            // position.
            MoveEntity_chi(c, m);

            // The query gets X in A0, Y + 6 in A1, the result buffer SP+16 in A2 and 0 in A3; X
            // and Y are sign-extended from halfwords.
            c.A2 = c.SP + 16;
            c.A1 = (uint)(short)ps.ReadU16(c.S1 + 0x06);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x02);
            c.V0 = ps.ReadU16(c.S1 + 0x1E);
            c.A3 = ps.ReadU16(c.S1 + 0x80);
            c.V1 = ps.ReadU32(c.S1 + 0x0C);
            // Each update adds +0x80 to the halfword at +0x1E and 0x4000 to the Z word.
            c.A1 = c.A1 + 0x06;
            c.V0 = c.V0 + c.A3;
            c.V1 = c.V1 + 0x4000;
            ps.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            ps.WriteU32(c.S1 + 0x0C, c.V1);               // Z word updated

            c.V0 = 0x80040000u;
            c.V0 -= 0x3844;
            c.V0 = ps.ReadU32(c.V0);
            c.A3 = 0;
            c.RA = 0x8019BB80;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            // Bit 0 of the first result word marks a hit; the halfword at SP+40 is the correction
            // added to Y on a hit.
            c.V0 = ps.ReadU32(c.SP + 0x10);   // collision result
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 0x5555_0000u;
            }
            else
            {
                // Hit: X /= 3, Z = -Z / 2
                c.V0 = 0x5555_0000u;
                c.V0 = c.V0 | 0x5556;
                c.A2 = 0xFFFF0000;
                c.A1 = ps.ReadU32(c.S1 + 0x08);
                c.A2 = c.A2 | 0x6000;
                // Multiplying by 0x55555556 and keeping HI gives X / 3; subtracting X >> 31 (that
                // is, -1 for negative X) rounds toward zero. The new X is X - X / 3: for X =
                // 0x14000 (81920) HI is 27306 and the new X is 54614.
                long b = (long)(int)c.A1 * (long)(int)c.V0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.V1 = ps.ReadU16(c.S1 + 0x06);
                c.A0 = ps.ReadU16(c.SP + 40);
                c.V0 = ps.ReadU32(c.S1 + 0x0C);
                c.V1 = c.V1 + c.A0;
                ps.WriteU16(c.S1 + 0x06, (ushort)c.V1);
                // Adding the sign bit before the arithmetic shift makes -Z / 2 round toward zero;
                // Z = 0x30000 becomes -98304 (0xFFFE8000).
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = (uint)((int)c.A1 >> 31);
                ps.WriteU32(c.S1 + 0x0C, c.V0);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V1 = ps.ReadU32(c.S1 + 0x0C);
                c.A1 = c.A1 - c.V0;
                // The piece keeps bouncing only while the new Z is at most 0xFFFF6000 (-40960).
                // From Z = 0x30000 the new Z of -98304 keeps it; from Z = 0x10000 the new Z of
                // -32768 ends it.
                c.A2 = (uint)((int)c.A2 < (int)c.V1 ? 1 : 0);
                if (c.A2 == 0)
                {
                    ps.WriteU32(c.S1 + 0x08, c.A1);
                }
                else
                {
                    // Bounce too weak: spawn a final entity and destroy this one
                    ps.WriteU32(c.S1 + 0x08, c.A1);
                    // The replacement is made with CreateEntityFromEntity_chi(6, this, new) and
                    // given parameter 16; this entity is destroyed even when no replacement could
                    // be allocated.
                    c.A0 = 0x8008_0000;
                    c.A0 -= 0x27A8;
                    c.A1 = c.A0 + 0x1780u;
                    c.RA = 0x8019BC00;
                    AllocEntity_chi(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 6;
                    }
                    else
                    {
                        c.A0 = 6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x8019BC18;
                        CreateEntityFromEntity_chi(c, m);
                        c.V0 = 16;
                        ps.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 0x8019BC28;
                    DestroyEntity_chi(c, m);
                    goto l_epilogue;
                }
            }

            // A zero +0x64 means no primitive is held, so only movement runs.
            c.V1 = ps.ReadU32(c.S1 + 0x64);
            if (c.V1 == 0)
            {
                c.V0 = c.V1 << 1;
                goto l_epilogue;
            }

            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1;

            c.A0 = c.S0;
            c.RA = 0x8019BC64;
            UnkPrimHelper_chi(c, m);

            // Grow the primitive by 4 each frame; past 64, fade it out
            c.V1 = ps.ReadU32(c.S0);
            // Each update adds 4 to the +0x1E size and copies it to +0x1C. From 32, the ninth
            // update reaches 68, past 64, and fading starts.
            c.V0 = ps.ReadU16(c.V1 + 0x1E);
            c.V0 += 4u;
            ps.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
            ps.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = (uint)(short)ps.ReadU16(c.V1 + 0x1C);
            // The size is compared as a signed halfword, so only 65 or more starts the fade.
            c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
            if (c.V0 == 0)
            {
                // Adding 252 to the byte subtracts 4 modulo 256: 16 becomes 12, 8, 4, then 0 on
                // the twelfth update, which frees the primitive.
                c.V0 = ps.ReadU8(c.V1 + 0x2A);
                c.V0 = c.V0 + 252u;
                ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU8(c.V0 + 0x2A);
                if (c.V0 == 0)
                {
                    // Faded out: free the primitive and clear flag bit 23
                    c.A0 = ps.ReadU32(c.S1 + 0x64);
                    // The free routine, read from 0x8003C7B4, takes the index in A0; afterwards
                    // +0x64 is zeroed and the 0xFF7FFFFF mask clears bit 23 of +0x34.
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x8019BCDC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                    c.V1 = 0xFF7F_0000;
                    c.V0 = ps.ReadU32(c.S1 + 0x34);
                    c.V1 = c.V1 | 65535u;
                    ps.WriteU32(c.S1 + 0x64, 0);
                    c.V0 = c.V0 & c.V1;
                    ps.WriteU32(c.S1 + 0x34, c.V0);
                }
            }

        l_epilogue:
            // Epilogue
            c.RA = ps.ReadU32(c.SP + 0x40);
            // Every path, the early returns and the do-nothing step included, restores S1, S0 and
            // RA from SP+0x3C, +0x38 and +0x40 and releases the same 72 bytes.
            c.S1 = ps.ReadU32(c.SP + 0x3C);
            c.S0 = ps.ReadU32(c.SP + 0x38);
            c.SP += 72;
        }
    }
}
