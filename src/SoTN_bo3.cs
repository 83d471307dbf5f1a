/*
 * Entity handlers that act on a record whose address arrives in A0, working through a CpuContext
 * register set and a PSMemory image, so inputs, outputs and calls all pass through registers and
 * memory. Most follow one pattern: open a stack frame that holds the S registers they use and RA,
 * run a one-time setup when the halfword at record+44 is zero, do the per-call work, then reload
 * the saved registers. The setup calls BO3_InitializeEntity and copies fields from tables chosen
 * by the halfword at record+48. Results end up in the record, in child entities from
 * BO3_AllocEntity, and in words at fixed addresses that other handlers also read. Two entry points
 * first call PreHook.Run with a WidescreenPatch hook and run their _Impl body only when it returns
 * true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Reads the halfword at +48 as an index into 20-byte records at 2149056512+1564; for
        /// example, index 3 gives byte offset 60. On the first call only (+44 zero), it initializes
        /// with 2149056512+1416. It then copies the record's halfwords at 0, 2, 4 and 6 into +84,
        /// +36, +90 and +22, and its bytes at 8 and 10 into +25 and +24. Every call then passes the
        /// record word at +16 and the entity to BO3_AnimateEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019CC68(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory, since every access
            // below goes through PSMemory.
            PSMemory memory = (PSMemory)m;
            // The 32-byte frame keeps S1 at +20, RA at +24 and S0 at +16. The epilogue reloads
            // them from the same slots, so the caller gets them back after the nested calls
            // overwrite them.
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity address because A0 is reused as a call argument below.
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V1 = memory.ReadU16(c.S1 + 48);
            c.A0 = memory.ReadU16(c.S1 + 44);
            // ((i<<2)+i)<<2 equals i*20, the record stride.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1564;
            // Both arms give S0 the same record address, so the read at S0+16 below is valid
            // whether or not setup runs.
            if (c.A0 != 0)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1416;
                c.RA = 2149174448u;
                BO3_InitializeEntity(c, m);
                c.V0 = memory.ReadU16(c.S0);
                memory.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 2);
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 4);
                memory.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6);
                memory.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S0 + 8);
                memory.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S0 + 10);
                memory.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = memory.ReadU32(c.S0 + 12);
                // A zero word leaves +52 as initialization left it; only a nonzero word replaces
                // it.
                if (c.V0 != 0)
                {
                    memory.WriteU32(c.S1 + 52, c.V0);
                }
            }
            // This runs on every call, including the setup call, so animation starts on the first
            // frame.
            c.A0 = memory.ReadU32(c.S0 + 16);
            c.A1 = c.S1;
            c.RA = 2149174552u;
            BO3_AnimateEntity(c, m);
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// The halfword at +48 is a selector, and byte +109 is cleared on every call. The first
        /// call initializes with 2149056512+1404. It copies the selector's byte from table
        /// 2149056512+1644 into +124, and stores 16 and a byte from table 2149056512+1636 into +70
        /// and +71. Later calls may rewrite four words at 2147942400+12480 through +12492.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_EntityLockCamera(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = memory.ReadU16(c.S0 + 48);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                memory.WriteU8(c.S0 + 109, (byte)0);
            }
            else
            {
                memory.WriteU8(c.S0 + 109, (byte)0);
                // Later calls branch three ways on the selector: 0 to 5 go to the check of the
                // word at +12480, 6 goes to L0, and 7 or more go straight to L1.
                c.V1 = c.S1 & 0xFFFF;
                c.V0 = (c.V1 < 4u)?1u:0u;
                if (c.V0 != 0)
                {
                    c.V0 = (c.V1 < 6u)?1u:0u;
                }
                else
                {
                    c.V0 = (c.V1 < 6u)?1u:0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        if (c.V1 != c.V0)
                        {
                            goto L1;
                        }
                        goto L0;
                    }
                    // For selectors 0 to 5, a nonzero word at 2147942400+12480 ends the call with
                    // nothing changed. A zero word falls through to L1, which refills it.
                    c.V0 = 2147942400u;
                    c.V0 = memory.ReadU32(c.V0 + 12480);
                    if (c.V0 != 0)
                    {
                        goto L2;
                    }
                    goto L1;
                    // Selector 6 tests bit value 16 of the halfword at 2148073472+29840. When the
                    // bit is set, +12480 becomes 0 and +12488 becomes 1280, and +44 is
                    // incremented; any nonzero value keeps setup skipped. When the bit is clear,
                    // control falls into L1.
                    L0:
                    c.V0 = 2148073472u;
                    c.V0 = memory.ReadU16(c.V0 + 29840);
                    c.V0 = c.V0 & 16u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 1280u;
                    }
                    else
                    {
                        c.V0 = 1280u;
                        c.At = 2147942400u;
                        memory.WriteU32(c.At + 12480, 0);
                        c.At = 2147942400u;
                        memory.WriteU32(c.At + 12488, c.V0);
                        c.V0 = memory.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                        goto L2;
                    }
                }
                L1:
                c.V0 = memory.ReadU16(c.S0 + 68);
                // A zero halfword at +68 leaves the shared words untouched.
                if (c.V0 == 0)
                {
                    goto L2;
                }
                c.RA = 2149174768u;
                // One bit of the BO3_GetSideToPlayer result in V0 picks a row: bit 2 when +124 is
                // nonzero, otherwise bit 1. In both cases it becomes a halfword offset of 0 or 4.
                BO3_GetSideToPlayer(c, m);
                c.V1 = memory.ReadU16(c.S0 + 124);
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
                // The halfword index is selector*8 plus the row offset, so each selector owns two
                // rows of four halfwords at 2149056512+1652. For example, selector 2 with the bit
                // set gives 16+4=20, a byte offset of 40.
                c.V0 = c.S1 << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 & 0xFFFF;
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 1652;
                c.V0 = c.V0 + c.V1;
                // Four consecutive halfwords are zero-extended into the words at +12480, +12484,
                // +12488 and +12492. The selector 0 to 5 path re-reads +12480 on later calls.
                c.V1 = memory.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.At = 2147942400u;
                memory.WriteU32(c.At + 12480, c.V1);
                c.V1 = memory.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.At = 2147942400u;
                memory.WriteU32(c.At + 12484, c.V1);
                c.V1 = memory.ReadU16(c.V0);
                c.At = 2147942400u;
                memory.WriteU32(c.At + 12488, c.V1);
                c.V0 = memory.ReadU16(c.V0 + 2);
                c.At = 2147942400u;
                memory.WriteU32(c.At + 12492, c.V0);
                goto L2;
            }
            // Reached only on the setup path.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1404;
            c.RA = 2149174912u;
            BO3_InitializeEntity(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU8(c.At + 1644);
            // Both arms store the +1644 byte into +124. When it is nonzero, the +1636 byte goes to
            // +70 and 16 goes to +71; when it is zero, the two are swapped.
            if (c.V0 == 0)
            {
                memory.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = memory.ReadU8(c.At + 1636);
                c.V0 = 16u;
                memory.WriteU8(c.S0 + 71, (byte)c.V0);
                memory.WriteU8(c.S0 + 70, (byte)c.V1);
                goto L2;
            }
            c.V0 = 16u;
            memory.WriteU8(c.S0 + 70, (byte)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU8(c.At + 1636);
            memory.WriteU8(c.S0 + 71, (byte)c.V0);
            L2:
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// The top four bits of +48 give a type from 0 to 15. The first call initializes with
        /// 2149056512+1332 and sets +36 to the halfword at 2148073472+29704 minus 20. It then fills
        /// +24 and +71 from byte tables and +84, +90, +22 and +18 from halfword tables, all indexed
        /// by type. Each call animates with the type's word from 2149056512+1848. When +68 is
        /// nonzero, a break sequence spawns a child and acts per type through a jump table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_EntityBreakable(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            // This frame also saves S2, which holds the type through the nested calls.
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.V1 = memory.ReadU16(c.S1 + 44);
            if (c.V1 != 0)
            {
                // Both arms compute the same type; for example, +48 = 12288 gives type 3.
                c.S0 = c.V0 >> 12;
            }
            else
            {
                c.S0 = c.V0 >> 12;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1332;
                c.RA = 2149175080u;
                BO3_InitializeEntity(c, m);
                c.V0 = 2148073472u;
                c.V0 = memory.ReadU16(c.V0 + 29704);
                c.V0 = c.V0 - 20u;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = c.S0 & 0xFFFF;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU8(c.At + 1972);
                memory.WriteU8(c.S1 + 24, (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU8(c.At + 1888);
                // From here V0 is the type times 2, which indexes the halfword tables.
                c.V0 = c.V0 << 1;
                memory.WriteU8(c.S1 + 71, (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU16(c.At + 1932);
                memory.WriteU16(c.S1 + 84, (ushort)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU16(c.At + 1952);
                memory.WriteU16(c.S1 + 90, (ushort)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU16(c.At + 1912);
                memory.WriteU16(c.S1 + 22, (ushort)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 1984);
                memory.WriteU16(c.S1 + 18, (ushort)c.V0);
            }
            // S2 keeps the type because S0 is reused for spawned entities.
            c.S2 = c.S0 & 0xFFFF;
            c.V0 = c.S2 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU32(c.At + 1848);
            c.A1 = c.S1;
            c.RA = 2149175252u;
            BO3_AnimateEntity(c, m);
            c.V0 = memory.ReadU16(c.S1 + 68);
            if (c.V0 != 0)
            {
                // The allocation is given a start address and that address plus 6016. A zero
                // result in V0 skips setting up the child.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149175284u;
                BO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.RA = 2149175304u;
                    // The child is passed to 0x801A8D7C with A0=2, then gets the type's byte from
                    // 2149056512+1900 in its +48.
                    Dispatcher.Call(c, m, 0x801A8D7Cu);
                    c.At = 2149056512u;
                    c.At = c.At + c.S2;
                    c.V0 = memory.ReadU8(c.At + 1900);
                    memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                // Subtracting 2 before the unsigned test makes types 0 and 1 wrap to large values,
                // so only types 2 to 9 use the jump table; the rest go to L5.
                c.V1 = c.S2 - 2u;
                c.V0 = (c.V1 < 8u)?1u:0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 2149187584u;
                    c.At = c.At + c.V0;
                    // The table holds one word per type at 2149187584-13884. Recognized targets
                    // map to labels; any other target is called through Dispatcher and the method
                    // returns at once.
                    c.V0 = memory.ReadU32(c.At - 13884);
                    switch (c.V0)
                    {
                        case 0x8019D044u: goto L0;
                        case 0x8019D084u: goto L1;
                        case 0x8019D0CCu: goto L2;
                        case 0x8019D128u: goto L5;
                        case 0x8019D13Cu: goto L7;
                        default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                    // This path spawns from a second range and sets the child up through
                    // 0x801A8D7C with A0=67 and +48=256. It then calls the pointer at
                    // 2147745792-14372 with A0=1565 and drops an item.
                    L0:
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149175380u;
                    BO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0)
                    {
                        c.A0 = 67u;
                        c.A1 = c.S0;
                        c.RA = 2149175404u;
                        Dispatcher.Call(c, m, 0x801A8D7Cu);
                        c.V0 = 256u;
                        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372);
                    c.A0 = 1565u;
                    goto L6;
                    // This path calls that pointer with 1565 first. It then spawns a child set up
                    // by 0x801A8DF0, with the breakable in A1 and the child in A2, and gives the
                    // child the breakable's +48 masked to its low 9 bits.
                    L1:
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372);
                    c.A0 = 1565u;
                    c.RA = 2149175448u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149175464u;
                    BO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 12u;
                        goto L4;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149175488u;
                    Dispatcher.Call(c, m, 0x801A8DF0u);
                    c.V0 = memory.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x1FFu;
                    goto L3;
                    // Same as L1, except the child's +48 is 41.
                    L2:
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372);
                    c.A0 = 1565u;
                    c.RA = 2149175520u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149175536u;
                    BO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 12u;
                        goto L4;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149175560u;
                    Dispatcher.Call(c, m, 0x801A8DF0u);
                    c.V0 = 41u;
                    L3:
                    memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                    // L1 and L2 end here even when allocation failed. The breakable is kept from
                    // respawning and destroyed, and the item drop at L7 is skipped.
                    L4:
                    c.A0 = c.S1;
                    c.RA = 2149175576u;
                    BO3_PreventEntityFromRespawning(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149175584u;
                    DestroyEntity_bo3(c, m);
                    goto L8;
                }
                // Types outside 2 to 9, and the table target L5, call the pointer with 1588 before
                // the item drop. The target L7 drops the item without that call.
                L5:
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14372);
                c.A0 = 1588u;
                L6:
                c.RA = 2149175612u;
                Dispatcher.Call(c, m, c.V0);
                L7:
                c.A0 = c.S1;
                c.RA = 2149175620u;
                BO3_ReplaceBreakableWithItemDrop(c, m);
            }
            L8:
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// This handler only does one-time setup. When +44 is zero, it initializes with
        /// 2149056512+1380 and writes fixed halfwords. Storing 256 in +44 makes later calls return
        /// without work. The 64-byte frame uses only the slots at +56 and +60.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D160(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 64;
            memory.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 60, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1380;
                c.RA = 2149175696u;
                BO3_InitializeEntity(c, m);
                c.V0 = 4294934539u;
                // Only the low 16 bits of the constant are stored.
                memory.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 91u;
                memory.WriteU16(c.S0 + 90, (ushort)c.V0);
                c.V0 = 552u;
                memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 21u;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 106u;
                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 256u;
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 60);
            c.S0 = memory.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }

        /// <summary>
        /// Runs func_8019D1D4_Impl only if PreHook.Run returns true for
        /// WidescreenPatch.WaterSurface8019D1D4Wide_bo3Hook. A false result skips the whole body,
        /// setup included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D1D4(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.WaterSurface8019D1D4Wide_bo3Hook, c, m)) return;
            func_8019D1D4_Impl(c, m);
        }

        /// <summary>
        /// The first call gets a chain of nodes through a function pointer and keeps its head in
        /// +124. Each call animates, then walks rows of a table chosen by +48. Each visible row is
        /// written into successive nodes, clamped to a window taken from the halfwords at
        /// 2147942400+12430 and +12434, with the same coordinates in two groups of fields per node.
        /// Nodes left unused get 8 at +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D1D4_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1380;
                c.RA = 2149175820u;
                BO3_InitializeEntity(c, m);
                // This calls the pointer at 2147745792-14408 with A0=4 and A1=16. The low 16 bits
                // of the result are sign-extended. A result of -1 destroys the entity and jumps to
                // L4 without animating.
                c.A0 = 4u;
                c.V0 = 4u;
                memory.WriteU16(c.S1 + 84, (ushort)0);
                memory.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14408);
                c.A1 = 16u;
                c.RA = 2149175856u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149175884u;
                    DestroyEntity_bo3(c, m);
                    goto L4;
                }
                // The shifts give index*52, as ((i*2+i)*4+i)*4. For example, index 2 gives 104
                // past 2148007936+28652.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // +100 keeps the index, +124 the head node, and +130 a running offset reset to 0.
                // Bit 23 (8388608) is set in +52.
                c.V0 = memory.ReadU32(c.S1 + 52);
                c.V1 = 8388608u;
                memory.WriteU32(c.S1 + 100, c.A0);
                memory.WriteU32(c.S1 + 124, c.S0);
                memory.WriteU16(c.S1 + 130, (ushort)0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    memory.WriteU32(c.S1 + 52, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 52, c.V0);
                    c.A1 = 15u;
                    c.A0 = 94u;
                    c.V1 = 156u;
                    c.V0 = 8u;
                    // Walks the chain by the word at node+0 until it is zero, setting four
                    // halfwords in each node. Interrupts.Poll runs on each pass.
                    do
                    {
                        Interrupts.Poll(c, m);
                        memory.WriteU16(c.S0 + 26, (ushort)c.A1);
                        memory.WriteU16(c.S0 + 14, (ushort)c.A0);
                        memory.WriteU16(c.S0 + 38, (ushort)c.V1);
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = memory.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2084;
            c.S0 = memory.ReadU32(c.S1 + 124);
            c.A1 = c.S1;
            c.RA = 2149176020u;
            BO3_AnimateEntity(c, m);
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.V1 = memory.ReadU8(c.S1 + 48);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)memory.ReadU16(c.A0 + 12430);
            c.T7 = 2147942400u;
            c.T7 = (uint)(short)memory.ReadU16(c.T7 + 12434);
            // The high byte of +48 is the row count T4, and the low byte picks the first row. Rows
            // are 10 bytes from 2149056512+2096, so a low byte of 3 starts at +30.
            c.T4 = c.V0 >> 8;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 2096;
            c.A2 = c.V0 + c.V1;
            // The window runs from T3 = X-16 to T8 = X+272, where X is the signed halfword at
            // +12430. T7 is the signed halfword at +12434.
            c.T3 = c.A0 - 16u;
            // The signed halfword at +86 picks a 4-byte entry at 2149056512+2060. Its byte 0 is
            // added to start values, and its byte 1 (T6) and byte 1 plus 1 (T5) are stored in each
            // node.
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 86);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 2060;
            c.V0 = c.V0 << 2;
            c.T2 = c.V0 + c.V1;
            c.V0 = memory.ReadU8(c.T2 + 1);
            if ((int)c.T4 <= 0)
            {
                c.T8 = c.A0 + 272u;
            }
            else
            {
                c.T8 = c.A0 + 272u;
                c.T9 = 2181562368u;
                c.T9 = c.T9 | 8323u;
                c.S2 = 126u;
                c.T6 = c.V0;
                c.T5 = c.V0 + 1u;
                do
                {
                    Interrupts.Poll(c, m);
                    // Each row holds x at offset 0, width at 2, y at 4 and a signed step at 8. A3
                    // = x+width is the row's right end.
                    c.A1 = (uint)(short)memory.ReadU16(c.A2);
                    c.A2 = c.A2 + 2u;
                    c.V0 = (uint)(short)memory.ReadU16(c.A2);
                    c.A3 = c.A1 + c.V0;
                    c.V0 = ((int)c.T3 < (int)c.A3)?1u:0u;
                    // A row is kept only when its right end passes T3 and its left edge is at most
                    // T8. Otherwise A2 skips the rest of its 10 bytes.
                    if (c.V0 == 0)
                    {
                        c.A2 = c.A2 + 2u;
                    }
                    else
                    {
                        c.A2 = c.A2 + 2u;
                        c.V0 = ((int)c.T8 < (int)c.A1)?1u:0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.T7 - 4u;
                            goto L0;
                        }
                        c.V0 = c.T7 - 4u;
                    }
                    c.A2 = c.A2 + 6u;
                    goto L3;
                    L0:
                    c.T0 = (uint)(short)memory.ReadU16(c.A2);
                    c.V0 = ((int)c.T0 < (int)c.V0)?1u:0u;
                    if (c.V0 != 0)
                    {
                        c.A2 = c.A2 + 2u;
                    }
                    else
                    {
                        c.A2 = c.A2 + 2u;
                        c.V0 = c.T7 + 224u;
                        c.V0 = ((int)c.V0 < (int)c.T0)?1u:0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = ((int)c.A1 < (int)c.T3)?1u:0u;
                            goto L1;
                        }
                        c.V0 = ((int)c.A1 < (int)c.T3)?1u:0u;
                    }
                    c.A2 = c.A2 + 4u;
                    goto L3;
                    L1:
                    c.A2 = c.A2 + 2u;
                    c.A0 = (uint)(short)memory.ReadU16(c.A2);
                    c.A2 = c.A2 + 2u;
                    // y becomes relative to T7. A left edge before T3 is clamped to T3, and a
                    // right end past T8 is clamped to T8.
                    if (c.V0 == 0)
                    {
                        c.T0 = c.T0 - c.T7;
                    }
                    else
                    {
                        c.T0 = c.T0 - c.T7;
                        c.A1 = c.T3;
                    }
                    c.V0 = ((int)c.T8 < (int)c.A3)?1u:0u;
                    if (c.V0 != 0)
                    {
                        c.A3 = c.T8;
                    }
                    // With a zero step, V1 = A1 - 126*q, where q is the high word of (A1>>1)*T9
                    // shifted right by 5. With a nonzero step, the step is first added to +130,
                    // kept as 16 bits, and the same formula runs on A1 minus that total. +130
                    // therefore grows once per such visible row on every call.
                    if (c.A0 == 0u)
                    {
                        c.V0 = c.A1 >> 1;
                    }
                    else
                    {
                        c.V0 = c.A1 >> 1;
                        c.V1 = memory.ReadU16(c.S1 + 130);
                        c.V1 = c.V1 + c.A0;
                        c.A0 = c.V1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A0 = c.A1 - c.A0;
                        c.V0 = c.A0 >> 1;
                        ulong prod = (ulong)c.V0 * (ulong)c.T9;
                        c.LO = (uint)prod;
                        c.HI = (uint)(prod >> 32);
                        memory.WriteU16(c.S1 + 130, (ushort)c.V1);
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 5;
                        c.V0 = c.V1 << 6;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 1;
                        c.V1 = c.A0 - c.V0;
                        goto L2;
                    }
                    ulong prod2 = (ulong)c.V0 * (ulong)c.T9;
                    c.LO = (uint)prod2;
                    c.HI = (uint)(prod2 >> 32);
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 5;
                    c.V0 = c.V1 << 6;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 1;
                    c.V1 = c.A1 - c.V0;
                    // A3 becomes the visible width, and A1 becomes A1-16-T3. The row's y and y+1
                    // go to T1 and T0.
                    L2:
                    c.A3 = c.A3 - c.A1;
                    c.V0 = c.A1 - 16u;
                    c.A1 = c.V0 - c.T3;
                    c.T1 = c.T0;
                    c.V0 = memory.ReadU8(c.T2);
                    c.T0 = c.T0 + 1u;
                    // V1, the start value plus byte 0, is where the first node begins.
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.V1;
                    // Each pass fills one node. Its span is 126 minus (start minus byte 0), cut to
                    // the remaining width A3. It gets start and start+span, x and x+span, y and
                    // y+1, T6 and T5, and 19 at +50; later nodes restart at byte 0. For example,
                    // width 200, start 30 and byte 0 of zero give spans 96 and 104.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        memory.WriteU8(c.S0 + 36, (byte)c.V0);
                        memory.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.T2);
                        c.V0 = c.V1 - c.V0;
                        c.A0 = c.S2 - c.V0;
                        c.V0 = ((int)c.A3 < (int)c.A0)?1u:0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 + c.A0;
                        }
                        else
                        {
                            c.V0 = c.V1 + c.A0;
                            c.A0 = c.A3;
                            c.V0 = c.V1 + c.A0;
                        }
                        c.V1 = c.A1;
                        c.A1 = c.A1 + c.A0;
                        memory.WriteU8(c.S0 + 48, (byte)c.V0);
                        memory.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = c.A1;
                        c.A3 = c.A3 - c.A0;
                        memory.WriteU8(c.S0 + 25, (byte)c.T6);
                        memory.WriteU8(c.S0 + 13, (byte)c.T6);
                        memory.WriteU8(c.S0 + 49, (byte)c.T5);
                        memory.WriteU8(c.S0 + 37, (byte)c.T5);
                        memory.WriteU16(c.S0 + 32, (ushort)c.V1);
                        memory.WriteU16(c.S0 + 8, (ushort)c.V1);
                        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V1 = memory.ReadU8(c.T2);
                        c.V0 = 19u;
                        memory.WriteU16(c.S0 + 22, (ushort)c.T1);
                        memory.WriteU16(c.S0 + 10, (ushort)c.T1);
                        memory.WriteU16(c.S0 + 46, (ushort)c.T0);
                        memory.WriteU16(c.S0 + 34, (ushort)c.T0);
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = memory.ReadU32(c.S0);
                        // The loop stops once the row's width is used up, with S0 already on the
                        // next unused node.
                        if (c.A3 == 0)
                        {
                            break;
                        }
                        c.V0 = c.V1;
                    }
                    c.V0 = c.V1;
                    // The row count is decremented, and the outer loop continues while it stays
                    // positive.
                    L3:
                    c.T4 = c.T4 - 1u;
                } while ((int)c.T4 > 0);
            }
            // Nodes not filled this call, from S0 to the end of the chain, get 8 at +50, the value
            // set at creation; filled nodes carry 19.
            if (c.S0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = memory.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The destroy path on setup also exits here, so its frame is unwound as well.
            L4:
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs func_8019D51C_Impl only when PreHook.Run returns true for
        /// WidescreenPatch.WaterBody8019D51CWide_bo3Hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D51C(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.WaterBody8019D51CWide_bo3Hook, c, m)) return;
            func_8019D51C_Impl(c, m);
        }
    }
}
