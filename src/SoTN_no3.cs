/*
 * Four entity routines run against an emulated CPU register set and a PSMemory view, each taking
 * the entity pointer in A0. Each one saves its callee-saved registers and RA in a stack frame on
 * the emulated stack, reads the entity's 16-bit step at offset 44, and restores the registers
 * before returning. A zero step means the entity's first frame, which calls InitializeEntity_no3
 * with a table address in A0 and fills fields from tables indexed by the halfword at offset 48.
 * Any other step runs per-frame behaviour through direct calls or Dispatcher.Call by target
 * address, with RA set first to the return address. Several routines read and write fixed global
 * addresses outside the entity.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Sets up a background entity from a 20-byte record chosen by its parameter halfword, then
        /// hands the record's word at offset 16 to a dispatched routine every frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO3_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation; all
            // four routines rely on it.
            PSMemory mem = (PSMemory)m;
            // The 32-byte frame keeps S0, S1 and RA at offsets 16, 20 and 24, and the epilogue
            // reads them back from the same slots, so every path must reach the end of the method.
            c.SP -= 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            ushort usvar = mem.ReadU16(c.S1 + 48u);
            c.V1 = usvar;
            ushort usvar1 = mem.ReadU16(c.S1 + 44u);
            c.A0 = usvar1;
            // Computes params*5*4 = params*20 without a multiply; for params 3 the record sits 60
            // bytes past base+3068.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3068u;
            // Both branches compute the same S0 record pointer; only the first-frame branch, taken
            // on a zero step, runs initialization and copies record fields.
            if (c.A0 != 0u)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2816u;
                c.RA = 2149283868u;
                InitializeEntity_no3(c, m);
                // Copies the record into the entity: halfword 0 to +84, halfword 2 to +36, byte 4
                // widened to halfword +20, byte 5 widened to halfword +90, halfword 6 to +22, byte
                // 8 to +25 and byte 10 to +24.
                ushort usvar2 = mem.ReadU16(c.S0);
                c.V0 = usvar2;
                mem.WriteU16(c.S1 + 84u, ((ushort)(c.V0)));
                ushort usvar3 = mem.ReadU16(c.S0 + 2u);
                c.V0 = usvar3;
                mem.WriteU16(c.S1 + 36u, ((ushort)(c.V0)));
                byte ubvar = mem.ReadU8(c.S0 + 4u);
                c.V0 = ubvar;
                mem.WriteU16(c.S1 + 20u, ((ushort)(c.V0)));
                byte ubvar1 = mem.ReadU8(c.S0 + 5u);
                c.V0 = ubvar1;
                mem.WriteU16(c.S1 + 90u, ((ushort)(c.V0)));
                ushort usvar4 = mem.ReadU16(c.S0 + 6u);
                c.V0 = usvar4;
                mem.WriteU16(c.S1 + 22u, ((ushort)(c.V0)));
                byte ubvar2 = mem.ReadU8(c.S0 + 8u);
                c.V0 = ubvar2;
                mem.WriteU8(c.S1 + 25u, ((byte)(c.V0)));
                byte ubvar3 = mem.ReadU8(c.S0 + 10u);
                c.V0 = ubvar3;
                mem.WriteU8(c.S1 + 24u, ((byte)(c.V0)));
                uint uvar = mem.ReadU32(c.S0 + 12u);
                c.V0 = uvar;
                // A zero word at record offset 12 leaves entity field +52 as InitializeEntity_no3
                // set it.
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.S1 + 52u, c.V0);
                }

            }

            // Runs on every frame, including the first, with the record's word at offset 16 in A0
            // and the entity in A1; EntityBreakable_no3 calls the same target.
            uint uvar1 = mem.ReadU32(c.S0 + 16u);
            c.A0 = uvar1;
            c.A1 = c.S1;
            c.RA = 2149283984u;
            Dispatcher.Call(c, m, 2149338516u);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;

        }

        /// <summary>
        /// On its first frame it configures the entity from byte tables indexed by its parameter.
        /// On later frames it may copy four halfwords from a table into the global words at
        /// +12480..+12492, which depends on that parameter and on the global flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO3_EntityLockCamera(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the parameter halfword for the whole method and is later reused to build
            // the table index.
            ushort usvar = mem.ReadU16(c.S0 + 48u);
            c.S1 = usvar;
            ushort usvar1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = usvar1;
            if (c.V0 == 0u)
            {
                // Byte +109 is cleared on both the first-frame and later-frame paths.
                mem.WriteU8(c.S0 + 109u, ((byte)(0u)));
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2804u;
                c.RA = 2149284344u;
                InitializeEntity_no3(c, m);
                // The byte at base+3528[params] picks the layout: when it is zero, +124 gets 0,
                // +70 gets 16 and +71 gets the byte from base+3520[params]; when nonzero, +124
                // gets that value and the two bytes swap roles, so +71 gets 16.
                c.V1 = c.S1 & 65535u;
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                byte ubvar = mem.ReadU8(c.At + 3528u);
                c.V0 = ubvar;
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 124u, ((ushort)(c.V0)));
                    c.V0 = 16u;
                    mem.WriteU8(c.S0 + 70u, ((byte)(c.V0)));
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    byte ubvar2 = mem.ReadU8(c.At + 3520u);
                    c.V0 = ubvar2;
                    mem.WriteU8(c.S0 + 71u, ((byte)(c.V0)));
                }
                else
                {
                    mem.WriteU16(c.S0 + 124u, ((ushort)(c.V0)));
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    byte ubvar1 = mem.ReadU8(c.At + 3520u);
                    c.V1 = ubvar1;
                    c.V0 = 16u;
                    mem.WriteU8(c.S0 + 71u, ((byte)(c.V0)));
                    mem.WriteU8(c.S0 + 70u, ((byte)(c.V1)));
                }
            }
            else
            {
                mem.WriteU8(c.S0 + 109u, ((byte)(0u)));
                // Signed compares are harmless here because the parameter is at most 65535. The
                // cases are: below 4 goes straight to the update; 4 or 5 skips it while the global
                // word at +12480 is nonzero; 6 checks a flag bit; anything above 6 updates.
                c.V1 = c.S1 & 65535u;
                bool skipUpdate = false;
                c.V0 = (int)c.V1 < 4 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // This value is not used afterwards; the path falls through to the update with
                    // skipUpdate still false.
                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 6u;
                        uint uvar = mem.ReadU32(2147942400u + 12480u);
                        c.V0 = uvar;
                        skipUpdate = c.V0 != 0u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        if (c.V1 == c.V0)
                        {
                            // If bit 16 of this global halfword is clear, parameter 6 updates like
                            // the others. If it is set, the entity clears global +12480, stores
                            // 1280 in +12488, advances its own step and skips the update.
                            ushort usvar2 = mem.ReadU16(2148073472u + 29840u);
                            c.V0 = usvar2;
                            c.V0 = c.V0 & 16u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 1280u;
                            }
                            else
                            {
                                c.V0 = 1280u;
                                c.At = 2147942400u;
                                mem.WriteU32(c.At + 12480u, 0u);
                                c.At = 2147942400u;
                                mem.WriteU32(c.At + 12488u, c.V0);
                                ushort usvar3 = mem.ReadU16(c.S0 + 44u);
                                c.V0 = usvar3;
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 44u, ((ushort)(c.V0)));
                                skipUpdate = true;
                            }

                        }

                    }

                }

                if (!skipUpdate)
                {
                    ushort usvar4 = mem.ReadU16(c.S0 + 68u);
                    c.V0 = usvar4;
                    // Nothing is written on frames where entity field +68 is zero.
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149284200u;
                        // The dispatched routine's return value in V0 provides the selector bit,
                        // which is bit 1 when +124 is nonzero and bit 0 otherwise. Either way V1
                        // ends up as 0 or 4.
                        Dispatcher.Call(c, m, 2149339092u);
                        ushort usvar5 = mem.ReadU16(c.S0 + 124u);
                        c.V1 = usvar5;
                        if (c.V1 != 0u)
                        {
                            c.V0 = c.V0 & 2u;
                            c.V1 = c.V0 << 1;
                        }
                        else
                        {
                            c.V0 = c.V0 & 1u;
                            c.V1 = c.V0 << 2;
                        }
                        // Index = params*8 + selector, truncated to 16 bits and doubled into a
                        // byte offset into the halfword table at base+3536; for params 2 and
                        // selector 4 the index is 20 and the offset is 40. Each parameter
                        // therefore owns two groups of four halfwords.
                        c.V0 = c.S1 << 3;
                        c.S1 = c.V1 + c.V0;
                        c.V0 = c.S1 & 65535u;
                        c.V0 = c.V0 << 1;
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 3536u;
                        c.V0 = c.V0 + c.V1;
                        // The four consecutive halfwords are zero-extended and stored as words at
                        // global +12480, +12484, +12488 and +12492, in that order.
                        ushort usvar6 = mem.ReadU16(c.V0);
                        c.V1 = usvar6;
                        c.V0 = c.V0 + 2u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12480u, c.V1);
                        ushort usvar7 = mem.ReadU16(c.V0);
                        c.V1 = usvar7;
                        c.V0 = c.V0 + 2u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12484u, c.V1);
                        ushort usvar8 = mem.ReadU16(c.V0);
                        c.V1 = usvar8;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12488u, c.V1);
                        ushort usvar9 = mem.ReadU16(c.V0 + 2u);
                        c.V0 = usvar9;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12492u, c.V0);
                    }
                }
            }

            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;

        }

        /// <summary>
        /// Handles a breakable object whose kind is the top four bits of its parameter. On the
        /// first frame it sets position and appearance from per-kind tables. On later frames it
        /// runs a per-kind dispatched routine and, once field +68 is nonzero, may spawn a child
        /// entity before handing itself to ReplaceBreakableWithItemDrop_no3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakable_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            ushort usvar = mem.ReadU16(c.S1 + 48u);
            c.V0 = usvar;
            ushort usvar1 = mem.ReadU16(c.S1 + 44u);
            c.V1 = usvar1;
            if (c.V1 == 0u)
            {
                // params >> 12 yields a kind from 0 to 15; the lower twelve bits are ignored here.
                c.S0 = c.V0 >> 12;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2732u;
                c.RA = 2149284648u;
                InitializeEntity_no3(c, m);
                // Field +36 becomes a global halfword minus 20; values under 20 wrap when
                // truncated to 16 bits.
                c.V0 = 2148073472u;
                ushort usvar3 = mem.ReadU16(c.V0 + 29704u);
                c.V0 = usvar3;
                c.V0 = c.V0 - 20u;
                mem.WriteU16(c.S1 + 36u, ((ushort)(c.V0)));
                // Kind-indexed tables: byte base+3728 to +24, byte base+3696 to +71, and halfword
                // base+3712 indexed by kind*2 to +84. For kind 3 these read base+3731, base+3699
                // and base+3718.
                c.V0 = c.S0 & 65535u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                byte ubvar1 = mem.ReadU8(c.At + 3728u);
                c.V1 = ubvar1;
                mem.WriteU8(c.S1 + 24u, ((byte)(c.V1)));
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                byte ubvar2 = mem.ReadU8(c.At + 3696u);
                c.V1 = ubvar2;
                c.V0 = c.V0 << 1;
                mem.WriteU8(c.S1 + 71u, ((byte)(c.V1)));
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                ushort usvar4 = mem.ReadU16(c.At + 3712u);
                c.V0 = usvar4;
                mem.WriteU16(c.S1 + 84u, ((ushort)(c.V0)));
            }
            else
            {
                c.S0 = c.V0 >> 12;
                // S2 holds the kind across the calls below, which is why this routine also saves
                // and restores S2.
                c.S2 = c.S0 & 65535u;
                // Selects the kind's word from the table at base+3664 (kind*4 bytes in) and passes
                // it with the entity to the same target NO3_EntityBackgroundBlock uses.
                c.V0 = c.S2 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                uint uvar = mem.ReadU32(c.At + 3664u);
                c.A0 = uvar;
                c.A1 = c.S1;
                c.RA = 2149284524u;
                Dispatcher.Call(c, m, 2149338516u);
                ushort usvar2 = mem.ReadU16(c.S1 + 68u);
                c.V0 = usvar2;
                if (c.V0 != 0u)
                {
                    // Calls through a function pointer loaded from a global word, with 1588 as its
                    // only argument in A0.
                    uint uvar1 = mem.ReadU32(2147745792u - 14372u);
                    c.V0 = uvar1;
                    c.A0 = 1588u;
                    c.RA = 2149284560u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149284576u;
                    // A nonzero V0 from this call is treated as a new entity pointer; zero means
                    // no child is set up.
                    Dispatcher.Call(c, m, 2149340372u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S0;
                        c.RA = 2149284596u;
                        // The child is created from this entity with A0 = 2, and its parameter
                        // halfword +48 is then set from the byte table at base+3704[kind].
                        CreateEntityFromCurrentEntity_no3(c, m);
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        byte ubvar = mem.ReadU8(c.At + 3704u);
                        c.V0 = ubvar;
                        mem.WriteU16(c.S0 + 48u, ((ushort)(c.V0)));
                    }

                    // Runs whether or not a child entity was obtained.
                    c.A0 = c.S1;
                    c.RA = 2149284624u;
                    ReplaceBreakableWithItemDrop_no3(c, m);
                }
            }

            // Restores RA from slot 28 and S2 from slot 24 in addition to S0 and S1.
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;

        }

        /// <summary>
        /// Sets three bytes on the entity on its first frame and copies them to two global
        /// three-byte runs while the step is 0 or 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId16_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // This smaller 24-byte frame saves only S0 and RA, the only registers changed that
            // callers expect preserved.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            ushort usvar = mem.ReadU16(c.S0 + 44u);
            c.V1 = usvar;
            bool update;
            // Step 0 initializes and copies in the same frame; step 1 only copies; any other step
            // does nothing.
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                update = true;
                // After InitializeEntity_no3 with the table at base+2768, bytes +124, +125 and
                // +126 are set to 16, 8 and 56.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2768u;
                c.RA = 2149284824u;
                InitializeEntity_no3(c, m);
                c.V0 = 16u;
                mem.WriteU8(c.S0 + 124u, ((byte)(c.V0)));
                c.V0 = 8u;
                mem.WriteU8(c.S0 + 125u, ((byte)(c.V0)));
                c.V0 = 56u;
                mem.WriteU8(c.S0 + 126u, ((byte)(c.V0)));
            }
            else
            {
                c.V0 = 1u;
                update = c.V1 == c.V0;
            }

            if (update)
            {
                // The same three entity bytes go in order to the run starting 13531 below
                // 2147745792 and to the run starting 17177 above 2147811328, so both runs hold
                // identical values.
                byte ubvar = mem.ReadU8(c.S0 + 124u);
                c.V0 = ubvar;
                c.At = 2147745792u;
                mem.WriteU8(c.At - 13531u, ((byte)(c.V0)));
                byte ubvar1 = mem.ReadU8(c.S0 + 125u);
                c.V0 = ubvar1;
                c.At = 2147745792u;
                mem.WriteU8(c.At - 13530u, ((byte)(c.V0)));
                byte ubvar2 = mem.ReadU8(c.S0 + 126u);
                c.V0 = ubvar2;
                c.At = 2147745792u;
                mem.WriteU8(c.At - 13529u, ((byte)(c.V0)));
                byte ubvar3 = mem.ReadU8(c.S0 + 124u);
                c.V0 = ubvar3;
                c.At = 2147811328u;
                mem.WriteU8(c.At + 17177u, ((byte)(c.V0)));
                byte ubvar4 = mem.ReadU8(c.S0 + 125u);
                c.V0 = ubvar4;
                c.At = 2147811328u;
                mem.WriteU8(c.At + 17178u, ((byte)(c.V0)));
                byte ubvar5 = mem.ReadU8(c.S0 + 126u);
                c.V0 = ubvar5;
                c.At = 2147811328u;
                mem.WriteU8(c.At + 17179u, ((byte)(c.V0)));
            }

            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;

        }

    }

}
