/*
 * Entity routines work on a record passed in A0, using a CPU register context and emulated memory.
 * The larger ones read a step counter at offset 44 and a parameter at offset 48. When the step is
 * zero they run setup through BO2_InitializeEntity; otherwise they do the repeating work. They
 * save S0–S2 and RA in a frame taken from SP and restore them before returning. Parameters index
 * fixed tables above base 2149056512, and results go into entity fields or into shared words at
 * 2147942400+12480..12492, while func_801A2610 clamps a shared position against two bounds.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019CBC4(CpuContext c, IMemory m)
        {
            // Forwards to the routine address held in A3, passing the context and memory through
            // unchanged.
            Dispatcher.Call(c, m, c.A3);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1DF8(CpuContext c, IMemory m)
        {
            Dispatcher.Call(c, m, 0u);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1E40(CpuContext c, IMemory m)
        {
            Dispatcher.Call(c, m, 0u);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2258(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            // Reserves a 32-byte frame, saving S1, S0 and RA because this routine overwrites them
            // and makes nested calls.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 48u);
            c.A0 = a.ReadU16(c.S1 + 44u);
            // Multiplies the index by 20: V1<<2 gives 4x, adding V1 gives 5x, and <<2 gives 20x,
            // so records at base+1440 are 20 bytes apart; parameter 3 selects the record at
            // base+1500.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1440u;
            // S0 gets the record address on both paths because the shared call after the branch
            // reads the record's word at offset 16.
            if (c.A0 != 0u)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                // Setup step: BO2_InitializeEntity receives the block at base+1292 in A0, then
                // fields are copied from the selected record into the entity.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1292u;
                c.RA = 2149196448u;
                BO2_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S0);
                a.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 2u);
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 4u);
                a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                // Bytes at record offsets 8 and 10 go to entity bytes 25 and 24; record offsets 9
                // and 11 are not read.
                c.V0 = a.ReadU8(c.S0 + 8u);
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 10u);
                a.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = a.ReadU32(c.S0 + 12u);
                // A zero word at record offset 12 leaves entity offset 52 as BO2_InitializeEntity
                // set it.
                if (c.V0 != 0u)
                {
                    a.WriteU32(c.S1 + 52u, c.V0);
                }
            }
            // Runs on every call, including the setup one: the record's word at offset 16 goes in
            // A0 and the entity in A1 for the routine at 2149231544. The step at offset 44 is not
            // advanced here.
            c.A0 = a.ReadU32(c.S0 + 16u);
            c.A1 = c.S1;
            c.RA = 2149196552u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544u);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityLockCamera(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the parameter from offset 48 across the calls below; it serves as a
            // byte-table index and is later rebuilt into a halfword index.
            c.S1 = a.ReadU16(c.S0 + 48u);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // Setup step: entity byte 109 is cleared and BO2_InitializeEntity is given
                // base+1280.
                a.WriteU8(c.S0 + 109u, (byte)0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1280u;
                c.RA = 2149196912u;
                BO2_InitializeEntity(c, m);
                c.V1 = c.S1 & 65535u;
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                // The byte at base+1520+parameter is copied into entity halfword 124 on both
                // paths. It also decides which of bytes 70 and 71 gets 16 and which gets the byte
                // at base+1512+parameter.
                c.V0 = a.ReadU8(c.At + 1520u);
                if (c.V0 == 0u)
                {
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.V0 = 16u;
                    a.WriteU8(c.S0 + 70u, (byte)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU8(c.At + 1512u);
                    a.WriteU8(c.S0 + 71u, (byte)c.V0);
                }
                else
                {
                    // Nonzero flag: byte 71 gets 16 and byte 70 gets the table byte, the mirror of
                    // the zero case.
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V1 = a.ReadU8(c.At + 1512u);
                    c.V0 = 16u;
                    a.WriteU8(c.S0 + 71u, (byte)c.V0);
                    a.WriteU8(c.S0 + 70u, (byte)c.V1);
                }
            }
            else
            {
                a.WriteU8(c.S0 + 109u, (byte)0);
                c.V1 = c.S1 & 65535u;
                // The parameter is masked to 16 bits, so the signed comparisons see 0..65535.
                // Values below 4 or above 6 go straight to the table update check.
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                bool updateCamera = true;
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 6u;
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU32(c.V0 + 12480u);
                        // Parameters 4 and 5 update the shared words only while the word at
                        // 2147942400+12480 is zero.
                        updateCamera = c.V0 == 0u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 2148073472u;
                            // Parameter 6 tests the halfword at 2148073472+29840 masked with 16.
                            // When that is set, it zeroes the word at +12480, stores 1280 at
                            // +12488, advances the step at offset 44 and skips the table update
                            // for this call.
                            c.V0 = a.ReadU16(c.V0 + 29840u);
                            c.V0 = c.V0 & 16u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 1280u;
                            }
                            else
                            {
                                c.V0 = 1280u;
                                c.At = 2147942400u;
                                a.WriteU32(c.At + 12480u, 0u);
                                c.At = 2147942400u;
                                a.WriteU32(c.At + 12488u, c.V0);
                                c.V0 = a.ReadU16(c.S0 + 44u);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                updateCamera = false;
                            }
                        }
                    }
                }
                if (updateCamera)
                {
                    c.V0 = a.ReadU16(c.S0 + 68u);
                    // The table update also needs a nonzero halfword at entity offset 68.
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149196768u;
                        BO2_GetSideToPlayer(c, m);
                        c.V1 = a.ReadU16(c.S0 + 124u);
                        // The BO2_GetSideToPlayer result in V0 is reduced to 0 or 4: mask 2 is
                        // tested when halfword 124 is set, and mask 1 otherwise.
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
                        // Each parameter owns eight halfwords in the table at base+1528, and the
                        // side value picks the first or second group of four. Example: parameter 2
                        // with the tested bit set gives index 16+4=20, byte offset 40, which reads
                        // the halfwords at base+1568, 1570, 1572 and 1574.
                        c.V0 = c.S1 << 3;
                        c.S1 = c.V1 + c.V0;
                        c.V0 = c.S1 & 65535u;
                        c.V0 = c.V0 << 1;
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 1528u;
                        c.V0 = c.V0 + c.V1;
                        // The four halfwords are zero-extended and stored as consecutive words at
                        // 2147942400+12480, +12484, +12488 and +12492.
                        c.V1 = a.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12480u, c.V1);
                        c.V1 = a.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12484u, c.V1);
                        c.V1 = a.ReadU16(c.V0);
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12488u, c.V1);
                        c.V0 = a.ReadU16(c.V0 + 2u);
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12492u, c.V0);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityBreakable(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            // The frame also saves S2, which holds the table index across the nested calls in the
            // repeating path.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                // The top four bits of halfword 48 select a variant from 0 to 15. It indexes byte
                // tables at base+1720 and base+1688 and a halfword table at base+1704, where the
                // index is doubled.
                c.S0 = c.V0 >> 12;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1208u;
                c.RA = 2149197216u;
                BO2_InitializeEntity(c, m);
                c.V0 = 2148073472u;
                // Halfword 36 is set 20 below the halfword at 2148073472+29704, truncated to 16
                // bits, so a value under 20 wraps.
                c.V0 = a.ReadU16(c.V0 + 29704u);
                c.V0 = c.V0 - 20u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = c.S0 & 65535u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = a.ReadU8(c.At + 1720u);
                a.WriteU8(c.S1 + 24u, (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = a.ReadU8(c.At + 1688u);
                c.V0 = c.V0 << 1;
                a.WriteU8(c.S1 + 71u, (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 1704u);
                a.WriteU16(c.S1 + 84u, (ushort)c.V0);
            }
            else
            {
                c.S0 = c.V0 >> 12;
                // Repeating path: the same variant index, scaled by 4, picks a word from
                // base+1656, which is passed with the entity to the routine at 2149231544, as in
                // func_801A2258.
                c.S2 = c.S0 & 65535u;
                c.V0 = c.S2 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU32(c.At + 1656u);
                c.A1 = c.S1;
                c.RA = 2149197092u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544u);
                c.V0 = a.ReadU16(c.S1 + 68u);
                // A nonzero halfword 68 triggers the rest: an indirect call through the word at
                // 2147745792-14372 with A0=1588, then a request for a new entity.
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372u);
                    c.A0 = 1588u;
                    c.RA = 2149197128u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    // BO2_AllocEntity gets a start in A0 and an end 6016 bytes later in A1. A zero
                    // result skips creating and configuring the new entity, but the final call
                    // still runs.
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149197144u;
                    BO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S0;
                        c.RA = 2149197164u;
                        BO2_CreateEntityFromCurrentEntity(c, m);
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        c.V0 = a.ReadU8(c.At + 1696u);
                        // The new entity's halfword 48 gets the byte at base+1696+variant, which
                        // gives the spawned entity its own parameter.
                        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    }
                    // The routine at 2149236352 is called with this entity in A0, replacing the 2
                    // placed in A0 on both branches.
                    c.A0 = c.S1;
                    c.RA = 2149197192u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149236352u);
                }
            }
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2610(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            c.A1 = 2147942400u;
            // A1 points at a record whose halfword at offset 2 is read as signed. Adding the
            // signed halfword at 2147942400+12430 gives the combined value in A0, and the sign of
            // the word at offset 8 chooses which bound is checked.
            c.A1 = a.ReadU32(c.A1 - 15432u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 2u);
            c.A0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.A1 + 8u);
            // A positive word checks the upper bound: A0+16 below 433 means the sum is at most
            // 416.
            if ((int)c.V0 <= 0)
            {
                c.SP = c.SP - 8u;
            }
            else
            {
                c.SP = c.SP - 8u;
                c.A0 = c.A0 + 16u;
                c.V0 = (uint)((int)c.A0 < 433 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 416u;
                }
                else
                {
                    c.V0 = 416u;
                    // When the sum passes 416, the field is rewritten as 416 minus the offset so
                    // the sum lands on 416. Example: offset 100 and field 330 give 430+16=446, so
                    // the field becomes 316. The pointer and word are then read again.
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.A1 + 2u, (ushort)c.V0);
                    c.A1 = 2147942400u;
                    c.A1 = a.ReadU32(c.A1 - 15432u);
                }
                c.V0 = a.ReadU32(c.A1 + 8u);
            }
            // A0 drops by 16 on both paths, which undoes the earlier +16 after the positive
            // branch. With a zero word, nothing is written.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.A0 - 16u;
            }
            else
            {
                c.A0 = c.A0 - 16u;
                // A negative word checks the lower bound: a sum below 96 sets the field to 96
                // minus the offset. Example: offset 100 and field -10 give 90, and 90-16=74 is
                // under 80, so the field becomes -4.
                c.V0 = (uint)((int)c.A0 < 80 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 96u;
                }
                else
                {
                    c.V0 = 96u;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 12430u);
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.A1 + 2u, (ushort)c.V0);
                }
            }
            c.SP = c.SP + 8u;
            return;
        }

    }
}
