/*
 * Runs one call's worth of an entity's behaviour on emulated memory. The entity address arrives in
 * A0 and stays in S3 throughout. func_801D9FF0 saves the callee-saved registers in an 88-byte
 * frame and applies two flag checks that can pick a new state through func_801D9E20. It then reads
 * a handler address for the state halfword at +44 from a table in memory, and
 * Func801D9FF0Steps.Run maps that address to a C# step method. Steps share the CpuContext
 * registers and entity fields, most keeping a sub-state at +46 and a byte counter at +124. Each
 * step returns an Exit value telling the caller whether to run UpdateHitbox, only restore
 * registers, or return at once.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Entry point with the entity address in A0. S0–S6 and RA are saved to the frame and
        /// restored before the normal return. On the Exit.Return path, registers and SP stay as the
        /// step left them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9FF0(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory argument to be a PSMemory; any other implementation
            // makes this line throw InvalidCastException.
            var mem = (PSMemory)m;

            // Reserves 88 bytes. Offsets 56–84 hold the eight saved registers. Offsets 16–47 are
            // scratch that UpdateSparks, SwirlPrims and Step_801DB59C use to pack halfword pairs
            // into words.
            c.SP = c.SP - 88u;
            // S3 is saved before it takes A0 because S3 is the caller's register; the epilogue
            // puts this saved value back.
            mem.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.A0;
            // Before every call in this file, RA is set to a fixed value, as the register model's
            // link register would be, so callees that save or read RA find it filled.
            mem.WriteU32(c.SP + 84u, c.RA);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            // When the halfword at +68 is nonzero and the state halfword at +44 is odd, fixed
            // values go to +8 and +12 and func_801D9E20 is called with 32.
            c.V0 = mem.ReadU16(c.S3 + 68u);
            // S1 gets a fixed address that Step_801DA144 and SyncLinkedEntity use as a record with
            // entity-style offsets. Steps that reuse S1 as scratch call neither of them, and only
            // one step runs per call.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 11912u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    // The sign follows +20: nonzero gives 4294836224 | 32768, which is -98304 as a
                    // signed word, and zero gives 65536 | 32768 = 98304.
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 4294836224u;
                    }
                    else
                    {
                        c.V0 = 4294836224u;
                        c.V0 = 65536u;
                    }
                    c.V0 = c.V0 | 32768u;
                    mem.WriteU32(c.S3 + 8u, c.V0);
                    // 4294705152 is -262144 when read as a signed word.
                    c.V0 = 4294705152u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.A0 = 32u;
                    c.RA = 2149425260u;
                    func_801D9E20(c, m);
                }
            }

            // Bit 256 of the flag word at +52 acts only while the state at +44 is below 34. It
            // clears several fields, sets +86 to 110, and then passes 34 or 36 to func_801D9E20.
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 256u;


            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V0 = (uint)(c.V0 < 34u ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 110u;
                }
                else
                {
                    c.V0 = 110u;
                    // A0 is loaded from +148 before the zero test, so when it is nonzero the
                    // dispatcher call receives that pointer. Step_801DA684 stores the entity it
                    // allocates there.
                    c.A0 = mem.ReadU32(c.S3 + 148u);
                    mem.WriteU16(c.S3 + 60u, (ushort)0);
                    mem.WriteU16(c.S3 + 10u, (ushort)0);
                    mem.WriteU16(c.S3 + 14u, (ushort)0);
                    mem.WriteU8(c.S3 + 124u, (byte)0);
                    if (c.A0 == 0u)
                    {
                        mem.WriteU16(c.S3 + 86u, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S3 + 86u, (ushort)c.V0);
                        c.RA = 2149425336u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                    }
                    c.V0 = mem.ReadU32(c.S3 + 52u);
                    // Bit 23 (8388608) at +52 is set by every step that stores a primitive index
                    // at +100. When it is set, that index is passed to the function whose address
                    // is read at 2147745792 - 14672. The mask 4286513152 | 65535 then clears only
                    // bit 23.
                    c.V1 = 8388608u;
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u)
                    {
                        c.A0 = mem.ReadU32(c.S3 + 100u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14672u);
                        c.RA = 2149425380u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V1 = 4286513152u;
                        c.V0 = mem.ReadU32(c.S3 + 52u);
                        c.V1 = c.V1 | 65535u;
                        c.V0 = c.V0 & c.V1;
                        mem.WriteU32(c.S3 + 52u, c.V0);
                    }
                    // An even Random_te5 result passes 34 to func_801D9E20 and an odd one passes
                    // 36.
                    c.RA = 2149425408u;
                    Random_te5(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 34u;
                    }
                    else
                    {
                        c.A0 = 34u;
                        c.A0 = 36u;
                    }
                    c.RA = 2149425432u;
                    func_801D9E20(c, m);
                }
            }

            // States 0–129 index the table at 0x801C0000 - 13140, four bytes per entry; for
            // example, state 3 reads the word 12 bytes in. A state of 130 or more does no step
            // work and goes straight to UpdateHitbox.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            c.V0 = (uint)(c.V1 < 130u ? 1 : 0);
            Func801D9FF0Steps.Exit exit;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                exit = Func801D9FF0Steps.Exit.Update;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000u + c.V0;
                c.V0 = mem.ReadU32(c.At - 13140u);
                exit = Func801D9FF0Steps.Run(c, m, mem, c.V0);
            }

            // Return comes only from HitboxTail, which pops its own 24-byte frame, and from
            // RunShared's dispatcher fallback. On both paths this method skips restoring the
            // registers it saved.
            if (exit == Func801D9FF0Steps.Exit.Return)
            {
                return;
            }

            // Epilogue comes only from DestroySelfAndExit; skipping UpdateHitbox keeps the box and
            // list walk from touching the entity after that call.
            if (exit == Func801D9FF0Steps.Exit.Update)
            {
                Func801D9FF0Steps.UpdateHitbox(c, m, mem);
            }

            // The restore reads from SP + 56…84, so SP must be back at the value set by the
            // prologue whenever a step returns Update or Epilogue.
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S6 = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Step methods take their inputs from CpuContext registers rather than parameters. S3 must
        /// hold the entity, S1 the fixed record, and S2 the current list node, and several helpers
        /// read a value the caller left in V0.
        /// </summary>
        private static class Func801D9FF0Steps
        {
            /// <summary>
            /// Update runs UpdateHitbox and then restores registers, Epilogue only restores
            /// registers, and Return leaves func_801D9FF0 at once.
            /// </summary>
            internal enum Exit
            {
                Update,
                Epilogue,
                Return
            }

            /// <summary>
            /// Only handler addresses listed here or in RunShared run as C# steps. 0x801DBDE0 does
            /// no work and returns Update, and any other address falls through to RunShared.
            /// </summary>
            internal static Exit Run(CpuContext c, IMemory m, PSMemory mem, uint target)
            {
                switch (target)
                {
                    case 0x801DA144u: return Step_801DA144(c, m, mem);
                    case 0x801DA1A4u: return Step_801DA1A4(c, m, mem);
                    case 0x801DA204u: return Step_801DA204(c, m, mem);
                    case 0x801DA22Cu: return Step_801DA22C(c, m, mem);
                    case 0x801DA3C0u: return Step_801DA3C0(c, m, mem);
                    case 0x801DA4DCu: return Step_801DA4DC(c, m, mem);
                    case 0x801DA620u: return Step_801DA620(c, m, mem);
                    case 0x801DA684u: return Step_801DA684(c, m, mem);
                    case 0x801DA974u: return Step_801DA974(c, m, mem);
                    case 0x801DAAA0u: return Step_801DAAA0(c, m, mem);
                    case 0x801DABDCu: return Step_801DABDC(c, m, mem);
                    case 0x801DACF0u: return Step_801DACF0(c, m, mem);
                    case 0x801DAFB4u: return Step_801DAFB4(c, m, mem);
                    case 0x801DB1BCu: return Step_801DB1BC(c, m, mem);
                    case 0x801DB210u: return Step_801DB210(c, m, mem);
                    case 0x801DB2BCu: return Step_801DB2BC(c, m, mem);
                    case 0x801DB394u: return Step_801DB394(c, m, mem);
                    case 0x801DBCECu: return Step_801DBCEC(c, m, mem);
                    case 0x801DBD04u: return Step_801DBD04(c, m, mem);
                    case 0x801DBD84u: return Step_801DBD84(c, m, mem);
                    case 0x801DBDE0u: return Exit.Update;
                    default: return RunShared(c, m, mem, target);
                }
            }

            // Targets reachable from both the state table and the substate table of 0x801DB394
            private static Exit RunShared(CpuContext c, IMemory m, PSMemory mem, uint target)
            {
                switch (target)
                {
                    case 0x801DB3C0u: return Step_801DB3C0(c, m, mem);
                    case 0x801DB40Cu: return Step_801DB40C(c, m, mem);
                    case 0x801DB4F8u: return Step_801DB4F8(c, m, mem);
                    case 0x801DB59Cu: return Step_801DB59C(c, m, mem);
                    case 0x801DB7C4u: return Step_801DB7C4(c, m, mem);
                    case 0x801DBA2Cu: return Step_801DBA2C(c, m, mem);
                    // These seven addresses share HitboxTail, which switches on them a second time
                    // to choose the box values.
                    case 0x801DCCFCu:
                    case 0x801DCD10u:
                    case 0x801DCD30u:
                    case 0x801DCD50u:
                    case 0x801DCD70u:
                    case 0x801DCD90u:
                    case 0x801DCDACu:
                        return HitboxTail(c, m, mem, target);
                    default:
                        // Both callers pass the table entry that is still in V0, so the dispatcher
                        // receives the same address as target; Return then skips the caller's
                        // epilogue.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return Exit.Return;
                }
            }

            /// <summary>
            /// Chooses a box from the byte at +86, then services the primitive list at +144. One
            /// unsigned compare, S0 - 14 &lt; 11, matches 14–24, because 13 or below wraps to a
            /// huge value. Those values give 6 and 20 in the width and height bytes at +70/+71 (as
            /// SetTailHitbox names them) and offsets 8 and -8 at +16/+18. Values 58–63 give the
            /// same size with offset 0 at +16. All other values give 20 by 8 with offsets 0 and -2.
            /// </summary>
            internal static void UpdateHitbox(CpuContext c, IMemory m, PSMemory mem)
            {
                c.S0 = mem.ReadU8(c.S3 + 86u);
                c.V0 = c.S0 - 14u;
                c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 6u;
                    mem.WriteU8(c.S3 + 70u, (byte)c.V0);
                    c.V0 = 20u;
                    mem.WriteU8(c.S3 + 71u, (byte)c.V0);
                    c.V0 = 8u;
                    mem.WriteU16(c.S3 + 16u, (ushort)c.V0);
                    c.V0 = 4294967288u;
                }
                else
                {
                    // The & 255 keeps this test in byte range. For S0 = 60, 60 - 58 = 2 is below 6
                    // and matches. For S0 = 10, the subtraction wraps and the mask leaves 208,
                    // which fails.
                    c.V0 = (c.S0 - 58u) & 255u;
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 6u;
                        mem.WriteU8(c.S3 + 70u, (byte)c.V0);
                        c.V0 = 20u;
                        mem.WriteU8(c.S3 + 71u, (byte)c.V0);
                        c.V0 = 4294967288u;
                    }
                    else
                    {
                        c.V0 = 20u;
                        mem.WriteU8(c.S3 + 70u, (byte)c.V0);
                        c.V0 = 8u;
                        mem.WriteU8(c.S3 + 71u, (byte)c.V0);
                        c.V0 = 4294967294u;
                    }
                    mem.WriteU16(c.S3 + 16u, (ushort)0);
                }
                mem.WriteU16(c.S3 + 18u, (ushort)c.V0);

                // The walk follows each node's first word until it reads zero. Nodes with bit 8 of
                // byte +43 set are passed in A0 to func_801DC690 or func_801DBEE8. The choice
                // depends on byte +41 of the node that the current node's first word points to:
                // nonzero picks the first function, zero the second.
                c.V0 = mem.ReadU32(c.S3 + 144u);
                c.S2 = c.V0;
                while (c.S2 != 0u)
                {
                    // Interrupts.Poll is called once per pass in every list loop in this file, so
                    // the runtime's interrupt handling gets to run during long walks.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S2 + 43u) & 8u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.S2);
                        c.V0 = mem.ReadU8(c.V0 + 41u);
                        c.A0 = c.S2;
                        if (c.V0 != 0u)
                        {
                            c.RA = 2149432988u;
                            func_801DC690(c, m);
                        }
                        else
                        {
                            c.RA = 2149433004u;
                            func_801DBEE8(c, m);
                        }
                    }
                    c.S2 = mem.ReadU32(c.S2);
                }
            }

            /// <summary>
            /// Signed 32×32 multiply into the HI:LO pair. For example, -3 × 5 gives LO = 4294967281
            /// and HI = 4294967295. The callers in this file read only LO.
            /// </summary>
            private static void Multiply(CpuContext c, uint x, uint y)
            {
                long product = (long)(int)x * (int)y;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }

            /// <summary>
            /// Callers use HI: multiplying by a fixed reciprocal and keeping the high word divides
            /// by a constant without a divide, as in the mod-3 and mod-47 counters.
            /// </summary>
            private static void MultiplyUnsigned(CpuContext c, uint x, uint y)
            {
                ulong product = (ulong)x * y;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }

            /// <summary>
            /// Stores V0 + 1 in the sub-state at +46, so V0 must already hold +46. Each caller
            /// loads it just before and does not change V0 in between.
            /// </summary>
            private static Exit NextSubstep(CpuContext c, PSMemory mem)
            {
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                return Exit.Update;
            }

            /// <summary>
            /// Passes 10 to func_801D9E20 and returns Update, so a step can end with this call.
            /// </summary>
            private static Exit SetStepTen(CpuContext c, IMemory m)
            {
                c.A0 = 10u;
                c.RA = 2149429768u;
                func_801D9E20(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Writes V0 to +8 and zero to +12, then passes 6 to func_801D9E20. Callers choose V0
            /// from +20: nonzero gives 65536 | 49152 = 114688, zero gives 4294836224 | 16384, which
            /// is -114688, so the two choices mirror each other.
            /// </summary>
            private static Exit BeginWalk(CpuContext c, IMemory m, PSMemory mem, uint returnAddress)
            {
                mem.WriteU32(c.S3 + 8u, c.V0);
                mem.WriteU32(c.S3 + 12u, 0u);
                c.A0 = 6u;
                c.RA = returnAddress;
                func_801D9E20(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Passes S3 to dispatcher target 2149324528 and returns Epilogue, so UpdateHitbox does
            /// not run on the entity afterwards in this call.
            /// </summary>
            private static Exit DestroySelfAndExit(CpuContext c, IMemory m)
            {
                c.A0 = c.S3;
                c.RA = 2149432548u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                return Exit.Epilogue;
            }

            /// <summary>
            /// V0 is the condition: zero returns with no call, nonzero passes S3 to the same target
            /// as DestroySelfAndExit. Both cases return Update, so UpdateHitbox still runs.
            /// </summary>
            private static Exit DestroySelfIf(CpuContext c, IMemory m)
            {
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                c.A0 = c.S3;
                c.RA = 2149432700u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                return Exit.Update;
            }

            /// <summary>
            /// The global halfword at 0x80070000 + 10804 is set to 1 or 3 by Step_801DACF0 and
            /// cleared by several steps. The position copy runs only while it is nonzero.
            /// </summary>
            private static Exit SyncLinkedEntityIfFlagged(CpuContext c, PSMemory mem)
            {
                c.V0 = mem.ReadU16(0x80070000u + 10804u);
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                return SyncLinkedEntity(c, mem);
            }

            /// <summary>
            /// Copies this entity's +2 to the S1 record and writes this entity's +6 plus 32 there;
            /// for example, +6 = 100 gives 132. S1 must still hold the address loaded at the start
            /// of func_801D9FF0.
            /// </summary>
            private static Exit SyncLinkedEntity(CpuContext c, PSMemory mem)
            {
                c.V0 = mem.ReadU16(c.S3 + 2u);
                mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 6u);
                c.V0 = c.V0 + 32u;
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                return Exit.Update;
            }

            /// <summary>
            /// Searches the list at +144 with TE5_FindFirstUnkPrim2, passing 2 in A1, and returns
            /// false when nothing is found. On a hit it calls TE5_UnkPolyFunc2 on the node and
            /// zeroes byte +41 of the node the found node's first word points to. That pointer is
            /// left in V1, so callers then write their mark at V1 + 40 on the same node. The two
            /// address parameters only set RA.
            /// </summary>
            private static bool FindAndResetPrim(CpuContext c, IMemory m, PSMemory mem, uint findReturn, uint polyReturn)
            {
                c.A0 = mem.ReadU32(c.S3 + 144u);
                c.A1 = 2u;
                c.RA = findReturn;
                TE5_FindFirstUnkPrim2(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0u)
                {
                    return false;
                }
                c.A0 = c.S2;
                c.RA = polyReturn;
                TE5_UnkPolyFunc2(c, m);
                c.V0 = mem.ReadU32(c.S2);
                mem.WriteU8(c.V0 + 41u, (byte)0);
                c.V1 = mem.ReadU32(c.S2);
                return true;
            }

            /// <summary>
            /// Calls the function whose address is read at 0x80040000 - 14668, with primType in A0
            /// and count in A1. The result is sign-extended from 16 bits, so 65535 becomes -1 and
            /// means failure. Any other value is an index; S2 is set to a fixed base plus index ×
            /// 52 (index 3 gives base + 156), and the index stays in A0 for the caller to store at
            /// +100.
            /// </summary>
            private static bool AllocPrims(CpuContext c, IMemory m, PSMemory mem, uint primType, uint count, uint returnAddress)
            {
                c.A0 = primType;
                c.V0 = mem.ReadU32(0x80040000u - 14668u);
                c.A1 = count;
                c.RA = returnAddress;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = (uint)((int)(c.V0 << 16) >> 16);
                c.V0 = c.A0 << 1;
                if (c.A0 == uint.MaxValue)
                {
                    return false;
                }
                c.V0 = c.A0 * 52u;
                c.V1 = 0x80080000u + 27292u;
                c.S2 = c.V0 + c.V1;
                return true;
            }

            /// <summary>
            /// Turns the pointer at +128 back into the index AllocPrims produced and passes it to
            /// the function read at 0x80040000 - 14672. The byte offset from the base is an exact
            /// multiple of 52. Multiplying by 3303800832 | 20165, the inverse of 13 modulo 2^32,
            /// divides it by 13 in LO, and the arithmetic shift by 2 divides by 4. For example,
            /// offset 156 becomes 12 and then 3.
            /// </summary>
            private static void FreeSwirlPrims(CpuContext c, IMemory m, PSMemory mem, uint returnAddress)
            {
                c.V1 = 3303800832u | 20165u;
                c.S2 = mem.ReadU32(c.S3 + 128u);
                c.V0 = 0x80080000u + 27292u;
                c.V0 = c.S2 - c.V0;
                Multiply(c, c.V0, c.V1);
                c.V0 = mem.ReadU32(0x80040000u - 14672u);
                c.A0 = (uint)((int)c.LO >> 2);
                c.RA = returnAddress;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }

            /// <summary>
            /// Advances 80 nodes, starting at the pointer stored at +136. The loop is bounded by
            /// count, not by a zero link, so that list must hold at least 80 nodes; Step_801DB59C
            /// allocates 111 and stores the node after the first 31 there.
            /// </summary>
            private static void UpdateSparks(CpuContext c, IMemory m, PSMemory mem)
            {
                c.S2 = mem.ReadU32(c.S3 + 136u);
                c.S4 = 0u;
                c.A1 = 1u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The byte at +16 is a delay: while it is nonzero the node only counts it down
                    // and does not move.
                    c.V0 = mem.ReadU8(c.S2 + 16u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.S2 + 16u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU8(c.S2 + 16u, (byte)c.V0);
                    }
                    else
                    {
                        // Each coordinate is a 32-bit value split into a whole halfword (+8 or
                        // +10) and a low halfword (+20 or +22). Its step is split the same way
                        // (+32/+44 or +34/+46). Packing both into stack words, low half at the
                        // lower address, lets one 32-bit add carry into the whole part: whole 100
                        // with low 49152, plus a step of low 32768, gives whole 101 with low
                        // 16384.
                        c.V0 = mem.ReadU16(c.S2 + 8u);
                        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 20u);
                        mem.WriteU16(c.SP + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 10u);
                        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 22u);
                        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 32u);
                        mem.WriteU16(c.SP + 42u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        mem.WriteU16(c.SP + 40u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 34u);
                        c.V1 = mem.ReadU32(c.SP + 40u);
                        mem.WriteU16(c.SP + 46u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.SP + 32u);
                        c.A0 = mem.ReadU16(c.S2 + 46u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.SP + 32u, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 36u);
                        mem.WriteU16(c.SP + 44u, (ushort)c.A0);
                        c.V1 = mem.ReadU32(c.SP + 44u);
                        c.A0 = mem.ReadU16(c.SP + 34u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.SP + 36u, c.V0);
                        mem.WriteU16(c.S2 + 8u, (ushort)c.A0);
                        c.V0 = mem.ReadU16(c.SP + 32u);
                        mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.SP + 38u);
                        mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                        // +28 counts moves. At 33–48, bytes +12 and +13 are set to 1; from 49 on,
                        // that write is followed in the same pass by one that sets them to 0.
                        c.V0 = mem.ReadU8(c.S2 + 28u);
                        c.V1 = mem.ReadU16(c.SP + 36u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.S2 + 28u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 28u);
                        c.V0 = (uint)(c.V0 < 33u ? 1 : 0);
                        mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
                        if (c.V0 == 0u)
                        {
                            mem.WriteU8(c.S2 + 13u, (byte)c.A1);
                            mem.WriteU8(c.S2 + 12u, (byte)c.A1);
                        }
                        c.V0 = mem.ReadU8(c.S2 + 28u);
                        c.V0 = (uint)(c.V0 < 49u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            mem.WriteU8(c.S2 + 13u, (byte)0);
                            mem.WriteU8(c.S2 + 12u, (byte)0);
                        }
                    }
                    c.S2 = mem.ReadU32(c.S2);
                    c.S4 = c.S4 + 1u;
                    // Signed compare after the increment, so the loop ends once the 80th node is
                    // done.
                    c.V0 = (uint)((int)c.S4 < 80 ? 1 : 0);
                }
                while (c.V0 != 0u);
            }

            /// <summary>
            /// Places 31 nodes from the list at +128 on circles around their centres (+8, +10),
            /// writing the results to +20 and +22. Each radius is the 32-bit pair +34 (whole) and
            /// +46 (low). It grows by the pair +32/+44 only while the counter at +124 is below
            /// slowLimit. When fading, bytes +5 and +6 drop by 1 and +4 by 2 (adding 254 to a
            /// byte), and the growth halves are negated on the stack without being written back.
            /// </summary>
            private static void SwirlPrims(CpuContext c, IMemory m, PSMemory mem, bool fading, uint slowLimit, uint cosReturn, uint sinReturn)
            {
                c.S2 = mem.ReadU32(c.S3 + 128u);
                c.S4 = 0u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (fading)
                    {
                        c.A0 = mem.ReadU8(c.S2 + 5u);
                        c.A1 = mem.ReadU8(c.S2 + 6u);
                        c.V0 = mem.ReadU8(c.S2 + 4u);
                        c.V1 = mem.ReadU16(c.S2 + 32u);
                        c.A0 = c.A0 - 1u;
                        c.A1 = c.A1 - 1u;
                        c.V0 = c.V0 + 254u;
                        c.V1 = 0u - c.V1;
                        mem.WriteU8(c.S2 + 4u, (byte)c.V0);
                        mem.WriteU8(c.S2 + 5u, (byte)c.A0);
                        mem.WriteU8(c.S2 + 6u, (byte)c.A1);
                        mem.WriteU16(c.SP + 18u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 16u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S2 + 32u);
                        mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        mem.WriteU16(c.SP + 16u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 34u);
                    mem.WriteU16(c.SP + 30u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 46u);
                    mem.WriteU16(c.SP + 28u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = (uint)(c.V0 < slowLimit ? 1 : 0);
                    // The angle is node index × 128 plus counter × 16. Node 2 at counter 3 gets
                    // 256 + 48 = 304, so neighbours sit 128 apart and the ring turns 16 per call.
                    c.S0 = c.S4 << 7;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.SP + 28u);
                        c.V1 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.SP + 28u, c.V0);
                    }
                    c.A0 = mem.ReadU8(c.S3 + 124u);
                    c.A0 = c.S0 + (c.A0 << 4);
                    c.RA = cosReturn;
                    // rcos and rsin scale their result by 4096, so the product with the signed
                    // radius shifted right by 12 is back in radius units; for example, radius 20
                    // with a result of 2048 adds 10.
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)(short)mem.ReadU16(c.SP + 30u);
                    Multiply(c, c.V1, c.V0);
                    c.V1 = mem.ReadU16(c.S2 + 8u);
                    c.V0 = (uint)((int)c.LO >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 20u, (ushort)c.V1);
                    c.A0 = mem.ReadU8(c.S3 + 124u);
                    c.A0 = c.S0 + (c.A0 << 4);
                    c.RA = sinReturn;
                    SoTN_main.rsin(c, m);
                    c.V1 = (uint)(short)mem.ReadU16(c.SP + 30u);
                    Multiply(c, c.V1, c.V0);
                    c.V1 = mem.ReadU16(c.S2 + 10u);
                    c.V0 = (uint)((int)c.LO >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.SP + 30u);
                    mem.WriteU16(c.S2 + 34u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 28u);
                    c.S4 = c.S4 + 1u;
                    mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    // The count is tested only after each node, so exactly 31 are processed and
                    // the list must hold that many; no link is checked for zero.
                    c.V0 = (uint)((int)c.S4 < 31 ? 1 : 0);
                    c.S2 = mem.ReadU32(c.S2);
                }
                while (c.V0 != 0u);
            }

            /// <summary>
            /// Writes to the entity in S0, not S3. The offsets go as halfwords at +16/+18 and the
            /// sizes as bytes at +70/+71. Large unsigned offsets are negative halfwords; for
            /// example, 4294967272 stores -24.
            /// </summary>
            private static void SetTailHitbox(CpuContext c, PSMemory mem, uint offsetX, uint offsetY, uint width, uint height)
            {
                c.V0 = offsetX;
                mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = offsetY;
                mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = width;
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = height;
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            }

            // Table targets past the end of this function, ending in another function's epilogue
            private static Exit HitboxTail(CpuContext c, IMemory m, PSMemory mem, uint target)
            {
                // Uses S0 and A0 as they stand when the table entry is reached, since this method
                // sets neither. S0 must point at the entity receiving the box and A0 at the one it
                // copies from. 0x801DCCFC zeroes the box, and each of the other six addresses
                // writes fixed values.
                switch (target)
                {
                    case 0x801DCCFCu:
                        mem.WriteU16(c.S0 + 16u, (ushort)0);
                        mem.WriteU16(c.S0 + 18u, (ushort)0);
                        mem.WriteU8(c.S0 + 70u, (byte)0);
                        mem.WriteU8(c.S0 + 71u, (byte)0);
                        break;
                    case 0x801DCD10u:
                        SetTailHitbox(c, mem, 8u, 4294967272u, 20u, 18u);
                        break;
                    case 0x801DCD30u:
                        SetTailHitbox(c, mem, 12u, 4294967288u, 18u, 8u);
                        break;
                    case 0x801DCD50u:
                        SetTailHitbox(c, mem, 4294967294u, 24u, 8u, 18u);
                        break;
                    case 0x801DCD70u:
                        SetTailHitbox(c, mem, 6u, 10u, 16u, 10u);
                        break;
                    case 0x801DCD90u:
                        SetTailHitbox(c, mem, 16u, 4294967264u, 22u, 22u);
                        break;
                    default:
                        SetTailHitbox(c, mem, 2u, 4294967264u, 12u, 24u);
                        break;
                }
                // After the box, halfwords +20, +2 and +6 are copied from the A0 entity to the S0
                // entity.
                c.V0 = mem.ReadU16(c.A0 + 20u);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 2u);
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 6u);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // If the A0 entity's halfword at +38 is anything but 62, S0 is passed to
                // dispatcher target 2149324528.
                c.V1 = mem.ReadU16(c.A0 + 38u);
                c.V0 = 62u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149436936u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                }
                // Restores RA and S0 from a 24-byte frame at the current SP and pops it. Returning
                // Return then stops func_801D9FF0 from restoring its own registers on top.
                c.RA = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return Exit.Return;
            }

            /// <summary>
            /// Calls TE5_InitializeEntity with a fixed table address. The old byte at +36 is kept
            /// in +126, which Step_801DB40C later uses for +36 minus 8, and +36 becomes the S1
            /// record's +36 plus 1. +20 takes the inverted low bit of TE5_GetSideToPlayer, so 0
            /// becomes 1 and 1 becomes 0, as in many steps below.
            /// </summary>
            private static Exit Step_801DA144(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 2348u;
                c.RA = 2149425492u;
                TE5_InitializeEntity(c, m);
                c.V0 = mem.ReadU8(c.S3 + 36u);
                mem.WriteU8(c.S3 + 126u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S3 + 36u, (ushort)c.V0);
                c.RA = 2149425524u;
                TE5_GetSideToPlayer(c, m);
                // TE5_CreateEntityFromEntity gets 63 in A0 and the slot at S3 + 188 in A2; that
                // slot's address is also stored at +96.
                c.A0 = 63u;
                c.A1 = c.S3;
                c.A2 = c.S3 + 188u;
                c.V0 = (c.V0 & 1u) ^ 1u;
                mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                mem.WriteU32(c.S3 + 96u, c.A2);
                c.RA = 2149425564u;
                TE5_CreateEntityFromEntity(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Both range checks on the value from dispatcher target 2149325296 run on each call.
            /// Below 96 passes 4 to func_801D9E20; when +125 is set, below 128 then passes 3. A
            /// value of 90 with +125 set makes both calls, 4 first.
            /// </summary>
            private static Exit Step_801DA1A4(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11088u;
                c.A1 = c.S3;
                c.RA = 2149425588u;
                TE5_AnimateEntity(c, m);
                c.RA = 2149425596u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 4u;
                    c.RA = 2149425616u;
                    func_801D9E20(c, m);
                }
                c.V0 = mem.ReadU8(c.S3 + 125u);
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                c.RA = 2149425640u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                c.A0 = 3u;
                c.RA = 2149425660u;
                func_801D9E20(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Passes 1 to func_801D9E20 on the first call where TE5_AnimateEntity returns zero;
            /// nonzero results keep this step running.
            /// </summary>
            private static Exit Step_801DA204(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 10808u;
                c.A1 = c.S3;
                c.RA = 2149425684u;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                c.A0 = 1u;
                c.RA = 2149425700u;
                func_801D9E20(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Sub-state +46 is tested as 1 first, then 2 (other values of 2 or more do nothing),
            /// then 0. Sub-state 0 plays an animation; when it returns zero, +86 becomes 49, +12
            /// becomes 4294639616 (-327680), +124 is set to 4 and +125 is cleared.
            /// </summary>
            private static Exit Step_801DA22C(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // Sub-state 1 adds 7680 to +12 on each call while the +124 counter runs down. From
                // the 4 set above, +12 gains 30720 before +80 and +124 are cleared and the
                // sub-state advances.
                if (c.V1 == 1u)
                {
                    c.RA = 2149425992u;
                    func_801C1AA4(c, m);
                    c.V1 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V1 = c.V1 - 1u;
                    c.V0 = c.V0 + 7680u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                    c.V1 = c.V1 & 255u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    if (c.V1 != 0u)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    mem.WriteU16(c.S3 + 80u, (ushort)0);
                    mem.WriteU8(c.S3 + 124u, (byte)0);
                    return NextSubstep(c, mem);
                }

                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        return Exit.Update;
                    }
                    c.RA = 2149426048u;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u + 11016u;
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.A1 = c.S3;
                    c.V0 = c.V0 + 7168u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.RA = 2149426076u;
                    TE5_AnimateEntity(c, m);
                    // Sub-state 2 adds 7168 to +12 on each call until the animation returns zero;
                    // it then sets +124 to 80 and starts BeginWalk in the direction taken from
                    // +20.
                    bool landed = c.V0 == 0u;
                    c.V0 = 80u;
                    if (!landed)
                    {
                        return Exit.Update;
                    }
                    c.V1 = mem.ReadU16(c.S3 + 20u);
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V0 = c.V1 != 0u ? 65536u | 49152u : 4294836224u | 16384u;
                    return BeginWalk(c, m, mem, 2149428180u);
                }

                if (c.V1 != 0u)
                {
                    return Exit.Update;
                }

                c.A0 = 0x80180000u + 10992u;
                c.A1 = c.S3;
                c.RA = 2149425784u;
                TE5_AnimateEntity(c, m);
                bool finished = c.V0 == 0u;
                // V0 = 49 is loaded before the test so the finished branch can store it at +86.
                // The checks below still run on the new values in this same call.
                c.V0 = 49u;
                if (finished)
                {
                    c.V1 = mem.ReadU16(c.S3 + 46u);
                    mem.WriteU16(c.S3 + 86u, (ushort)c.V0);
                    c.V0 = 4294639616u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.V0 = 4u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    mem.WriteU8(c.S3 + 125u, (byte)0);
                    c.V1 = c.V1 + 1u;
                    mem.WriteU16(c.S3 + 46u, (ushort)c.V1);
                }
                // +86 is compared sign-extended. At 41, and only while +125 is zero, func_801D9E50
                // gets 4 and 0, and +125 becomes 1 so this runs once. +8 becomes 24576 or
                // 4294942720 (-24576) by +20, and +6 drops by 4.
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
                c.V0 = 41u;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU8(c.S3 + 125u);
                    c.A0 = 4u;
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                        c.RA = 2149425868u;
                        func_801D9E50(c, m);
                        c.V1 = mem.ReadU16(c.S3 + 20u);
                        c.V0 = 1u;
                        mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                        c.V0 = c.V1 != 0u ? 24576u : 4294942720u;
                        mem.WriteU32(c.S3 + 8u, c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 6u);
                        c.V0 = c.V0 - 4u;
                        mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
                    }
                }
                c.V0 = mem.ReadU8(c.S3 + 125u);
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                c.RA = 2149425940u;
                func_801C1AA4(c, m);
                // (+86 - 42) < 2, unsigned, matches only 42 and 43; for 41 the subtraction wraps
                // and fails.
                c.V0 = mem.ReadU16(c.S3 + 86u);
                c.V0 = c.V0 - 42u;
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                c.V0 = mem.ReadU32(c.S3 + 12u);
                c.V0 = c.V0 - 24576u;
                mem.WriteU32(c.S3 + 12u, c.V0);
                return Exit.Update;
            }

            /// <summary>
            /// Each call lowers +12 by 10240 while +86 is 6 or 7 and otherwise raises it by 3584,
            /// then counts +124 down; a count of 0 on entry wraps to 255. At zero, Random_te5 &amp;
            /// 3 decides. A result of 0 faces the player and passes 18 with +8 = ±65536 and +12 =
            /// 196608. Results 1–3 read the dispatcher value: 81 or more zeroes +8 and +12 and
            /// passes 22; otherwise 8 is passed with +8 = ±32768 and +12 = 229376.
            /// </summary>
            private static Exit Step_801DA3C0(CpuContext c, IMemory m, PSMemory mem)
            {
                c.RA = 2149426120u;
                func_801C1AA4(c, m);
                c.A0 = 0x80180000u + 10852u;
                c.A1 = c.S3;
                c.RA = 2149426136u;
                TE5_AnimateEntity(c, m);
                c.V0 = mem.ReadU16(c.S3 + 86u);
                c.V0 = c.V0 - 6u;
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V0 - 10240u;
                }
                else
                {
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V0 + 3584u;
                }
                mem.WriteU32(c.S3 + 12u, c.V0);
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                c.RA = 2149426224u;
                Random_te5(c, m);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u)
                {
                    c.RA = 2149426244u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                    c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
                    c.A0 = 22u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU32(c.S3 + 8u, 0u);
                        mem.WriteU32(c.S3 + 12u, 0u);
                        c.RA = 2149426268u;
                        func_801D9E20(c, m);
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    c.V0 = c.V0 != 0u ? 32768u : 4294934528u;
                    mem.WriteU32(c.S3 + 8u, c.V0);
                    c.V0 = 196608u | 32768u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.A0 = 8u;
                    c.RA = 2149426320u;
                    func_801D9E20(c, m);
                    return Exit.Update;
                }
                c.RA = 2149426336u;
                TE5_GetSideToPlayer(c, m);
                c.V0 = (c.V0 & 1u) ^ 1u;
                mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 20u);
                c.V0 = c.V0 != 0u ? 65536u : 4294901760u;
                mem.WriteU32(c.S3 + 8u, c.V0);
                c.V0 = 196608u;
                mem.WriteU32(c.S3 + 12u, c.V0);
                c.A0 = 18u;
                c.RA = 2149426388u;
                func_801D9E20(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Sub-state 0 plays an animation until it returns zero, with func_801C1AA4 run on each
            /// call. Sub-state 1 plays a second animation until TE5_CheckColliderOffsets (A1 = 0)
            /// returns nonzero, then clears +80, +82 and +125. Sub-state 2 passes 10 to
            /// func_801D9E20 only once its animation has ended and +125, latched from bit 0 of
            /// TE5_UnkCollisionFunc3, is set.
            /// </summary>
            private static Exit Step_801DA4DC(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 1u)
                {
                    c.A0 = 0x80180000u + 11128u;
                    c.A1 = c.S3;
                    c.RA = 2149426528u;
                    TE5_AnimateEntity(c, m);
                    c.RA = 2149426536u;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u + 11536u;
                    c.A1 = 0u;
                    c.RA = 2149426552u;
                    TE5_CheckColliderOffsets(c, m);
                    if (c.V0 == 0u)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    mem.WriteU16(c.S3 + 80u, (ushort)0);
                    mem.WriteU16(c.S3 + 82u, (ushort)0);
                    mem.WriteU8(c.S3 + 125u, (byte)0);
                    return NextSubstep(c, mem);
                }

                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        return Exit.Update;
                    }
                    c.A0 = 0x80180000u + 11488u;
                    c.RA = 2149426596u;
                    TE5_UnkCollisionFunc3(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V1 = 32768u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.S3 + 125u);
                        if (c.V0 == 0u)
                        {
                            mem.WriteU8(c.S3 + 125u, (byte)1);
                        }
                        c.V0 = 1u;
                    }
                    // +12 drops by 31744 with a floor of 32768 in a signed compare: 80000 becomes
                    // 48256, while 50000 becomes 32768.
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V0 - 31744u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        mem.WriteU32(c.S3 + 12u, c.V1);
                    }
                    c.A0 = 0x80180000u + 11140u;
                    c.A1 = c.S3;
                    c.RA = 2149426676u;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 != 0u)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU8(c.S3 + 125u) & 1u;
                    if (c.V0 == 0u)
                    {
                        return Exit.Update;
                    }
                    c.A0 = 10u;
                    c.RA = 2149426712u;
                    func_801D9E20(c, m);
                    mem.WriteU8(c.S3 + 125u, (byte)0);
                    return Exit.Update;
                }

                if (c.V1 != 0u)
                {
                    return Exit.Update;
                }

                c.A0 = 0x80180000u + 11116u;
                c.A1 = c.S3;
                c.RA = 2149426472u;
                TE5_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                }
                c.RA = 2149426504u;
                func_801C1AA4(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Picks the next value for func_801D9E20 from a byte table at 0x80180000 + 11552.
            /// Random_te5 &amp; 7 gives 0–7, shifted up 4 when the dispatcher value is 81 or more
            /// and 4 more at 129 or more. Random 5 with value 100 reads entry 9; with 200, entry
            /// 13. S0 and S1 are scratch here.
            /// </summary>
            private static Exit Step_801DA620(CpuContext c, IMemory m, PSMemory mem)
            {
                c.RA = 2149426728u;
                TE5_GetSideToPlayer(c, m);
                c.V0 = (c.V0 & 1u) ^ 1u;
                mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                c.RA = 2149426744u;
                Random_te5(c, m);
                c.S1 = c.V0 & 7u;
                c.S0 = c.S1;
                c.RA = 2149426756u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V1 < 81 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S0 = c.S1 + 4u;
                }
                c.V0 = (uint)((int)c.V1 < 129 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S0 = c.S0 + 4u;
                }
                c.V0 = c.S0 & 255u;
                c.At = 0x80180000u + c.V0;
                c.A0 = mem.ReadU8(c.At + 11552u);
                c.RA = 2149426812u;
                func_801D9E20(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Sub-state 0 faces the player and plays an animation. When it ends, +124 is set to
            /// 64, an entity made with A0 = 64 and the same +20 is kept at +148, and 80 type-4
            /// primitives are allocated into the list at +144. Sub-state 1 marks nodes while the
            /// count runs down. Sub-state 2 waits 32 more calls, hands the index back, and clears
            /// +144 and bit 23.
            /// </summary>
            private static Exit Step_801DA684(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 1u)
                {
                    // When the counter is even, one found node gets the current +125 (0 or 1) at
                    // +40. +125 then flips whether or not a node was found, so successive marks
                    // alternate.
                    c.V0 = mem.ReadU8(c.S3 + 124u) & 1u;
                    if (c.V0 == 0u)
                    {
                        if (FindAndResetPrim(c, m, mem, 2149427196u, 2149427216u))
                        {
                            c.V0 = mem.ReadU8(c.S3 + 125u);
                            mem.WriteU8(c.V1 + 40u, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.S3 + 125u);
                        c.V0 = c.V0 ^ 1u;
                        mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                    }
                    // 2863267840 | 43691 is 2^33 / 3 rounded up, so HI >> 1 is counter / 3 and the
                    // subtraction leaves counter mod 3. Counter 64 gives quotient 21 and remainder
                    // 1; 63 gives remainder 0, so a node is marked 2.
                    c.V0 = 2863267840u;
                    c.A0 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = c.V0 | 43691u;
                    MultiplyUnsigned(c, c.A0, c.V0);
                    c.V1 = c.HI >> 1;
                    c.V0 = (c.V1 << 1) + c.V1;
                    c.A0 = (c.A0 - c.V0) & 255u;
                    if (c.A0 == 0u && FindAndResetPrim(c, m, mem, 2149427320u, 2149427340u))
                    {
                        c.V0 = 2u;
                        mem.WriteU8(c.V1 + 40u, (byte)c.V0);
                    }
                    // The decrement comes after both checks, so they see counts 64 down to 1: 32
                    // of those values are even and 21 are multiples of 3.
                    c.V0 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0u)
                    {
                        return Exit.Update;
                    }
                    if (FindAndResetPrim(c, m, mem, 2149427404u, 2149427424u))
                    {
                        c.V0 = 3u;
                        mem.WriteU8(c.V1 + 40u, (byte)c.V0);
                    }
                    // When the count ends, a last node is marked 3, +124 is reset to 32 for
                    // sub-state 2, and the entity at +148 is passed to dispatcher target
                    // 2149324528 before +148 is zeroed.
                    c.A0 = mem.ReadU32(c.S3 + 148u);
                    c.V0 = 32u;
                    mem.WriteU8(c.S3 + 125u, (byte)0);
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.RA = 2149427468u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    mem.WriteU32(c.S3 + 148u, 0u);
                    return NextSubstep(c, mem);
                }

                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0u)
                    {
                        return Exit.Update;
                    }
                    // Same call as at the start of func_801D9FF0. Clearing bit 23 afterwards keeps
                    // that earlier check from making the call again.
                    c.A0 = mem.ReadU32(c.S3 + 100u);
                    c.V0 = mem.ReadU32(0x80040000u - 14672u);
                    c.RA = 2149427532u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = 4286513152u | 65535u;
                    c.V0 = mem.ReadU32(c.S3 + 52u);
                    c.A0 = 10u;
                    mem.WriteU32(c.S3 + 144u, 0u);
                    c.V0 = c.V0 & c.V1;
                    mem.WriteU32(c.S3 + 52u, c.V0);
                    c.RA = 2149427564u;
                    func_801D9E20(c, m);
                    return Exit.Update;
                }

                if (c.V1 != 0u)
                {
                    return Exit.Update;
                }

                c.RA = 2149426888u;
                TE5_GetSideToPlayer(c, m);
                c.V0 = (c.V0 & 1u) ^ 1u;
                mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                c.A0 = 0x80180000u + 10892u;
                c.A1 = c.S3;
                c.RA = 2149426916u;
                TE5_AnimateEntity(c, m);
                c.V1 = 64u;
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                // TE5_AllocEntity gets a range from 0x80080000 - 23544 to 6016 bytes beyond it. A
                // zero result skips entity creation, but the primitive allocation still runs.
                c.A0 = 0x80080000u - 23544u;
                c.A1 = c.A0 + 6016u;
                c.V0 = mem.ReadU16(c.S3 + 46u);
                mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                c.RA = 2149426956u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                c.A0 = 64u;
                if (c.S0 != 0u)
                {
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 2149426980u;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    mem.WriteU32(c.S3 + 148u, c.S0);
                }
                // On allocation failure, the value at +148 (zero if no entity was made) goes to
                // the dispatcher target, +144 and +148 are cleared, and 10 is passed to
                // func_801D9E20.
                if (!AllocPrims(c, m, mem, 4u, 80u, 2149427020u))
                {
                    c.A0 = mem.ReadU32(c.S3 + 148u);
                    mem.WriteU32(c.S3 + 144u, 0u);
                    c.RA = 2149427144u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                    c.A0 = 10u;
                    mem.WriteU32(c.S3 + 148u, 0u);
                    c.RA = 2149427156u;
                    func_801D9E20(c, m);
                    return Exit.Update;
                }
                c.V0 = mem.ReadU32(c.S3 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S3 + 100u, c.A0);
                mem.WriteU32(c.S3 + 144u, c.S2);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S3 + 52u, c.V0);
                if (c.S2 == 0u)
                {
                    return Exit.Update;
                }
                // Every node gets 8 at +50 and 0 at +43, the byte UpdateHitbox tests. The first
                // +50 write comes before the loop because the loop writes +50 only after stepping
                // to a nonzero link.
                c.V0 = 8u;
                mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S2 + 43u, (byte)0);
                    c.S2 = mem.ReadU32(c.S2);
                    if (c.S2 == 0u)
                    {
                        return Exit.Update;
                    }
                    mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                }
            }

            /// <summary>
            /// On the first call (+125 zero), it sets +125 and a count of 128, sets +8 to 81920 or
            /// 4294836224 | 49152 (-81920) by +20, and zeroes +12. Each call then moves +8 by 7168
            /// when +86 is 5 and the opposite way when it is 1. When TE5_CheckColliderOffsets
            /// returns zero, the entity turns to the player and 4 goes to func_801D9E20. SetStepTen
            /// runs when the count ends.
            /// </summary>
            private static Exit Step_801DA974(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V0 = mem.ReadU8(c.S3 + 125u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V1 = mem.ReadU16(c.S3 + 20u);
                    mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                    c.V0 = 128u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V0 = c.V1 != 0u ? 65536u | 16384u : 4294836224u | 49152u;
                    mem.WriteU32(c.S3 + 8u, c.V0);
                    mem.WriteU32(c.S3 + 12u, 0u);
                }
                c.RA = 2149427644u;
                func_801C1AA4(c, m);
                c.A0 = 0x80180000u + 10840u;
                c.A1 = c.S3;
                c.RA = 2149427660u;
                TE5_AnimateEntity(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
                c.V0 = 5u;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.S3 + 8u);
                        c.V0 = c.V0 - 7168u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S3 + 8u);
                        c.V0 = c.V0 + 7168u;
                    }
                    mem.WriteU32(c.S3 + 8u, c.V0);
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
                }
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.S3 + 8u);
                        c.V0 = c.V0 + 7168u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S3 + 8u);
                        c.V0 = c.V0 - 7168u;
                    }
                    mem.WriteU32(c.S3 + 8u, c.V0);
                }
                c.A1 = mem.ReadU16(c.S3 + 20u);
                c.A0 = 0x80180000u + 11544u;
                c.RA = 2149427800u;
                TE5_CheckColliderOffsets(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 2149427816u;
                    TE5_GetSideToPlayer(c, m);
                    c.V0 = (c.V0 & 1u) ^ 1u;
                    mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    c.A0 = 4u;
                    c.RA = 2149427836u;
                    func_801D9E20(c, m);
                }
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                return SetStepTen(c, m);
            }

            /// <summary>
            /// Sub-state 0 waits for an animation to return zero. It then calls func_801D9E50 with
            /// 4 and 0, sets a count of 64 and +8 = ±294912 (262144 | 32768, or 4294639616 |
            /// 32768), clears +12, +80 and +82, and sets +86 to 33. Sub-state 1 lowers +12 by 4096
            /// per call and plays an animation once the count is below 32. Sub-state 2 turns to the
            /// player and starts BeginWalk with a count of 80.
            /// </summary>
            private static Exit Step_801DAAA0(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 1u)
                {
                    c.V0 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x80180000u + 10936u;
                        c.A1 = c.S3;
                        c.RA = 2149428060u;
                        TE5_AnimateEntity(c, m);
                    }
                    c.RA = 2149428068u;
                    func_801C1AA4(c, m);
                    c.V1 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V1 = c.V1 - 1u;
                    c.V0 = c.V0 - 4096u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                    c.V1 = c.V1 & 255u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    if (c.V1 != 0u)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    return NextSubstep(c, mem);
                }

                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        return Exit.Update;
                    }
                    c.RA = 2149428116u;
                    TE5_GetSideToPlayer(c, m);
                    c.V0 = (c.V0 & 1u) ^ 1u;
                    mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S3 + 20u);
                    c.V0 = 80u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V0 = c.V1 != 0u ? 65536u | 49152u : 4294836224u | 16384u;
                    return BeginWalk(c, m, mem, 2149428180u);
                }

                if (c.V1 != 0u)
                {
                    return Exit.Update;
                }

                c.A0 = 0x80180000u + 11056u;
                c.A1 = c.S3;
                c.RA = 2149427948u;
                TE5_AnimateEntity(c, m);
                c.A0 = 4u;
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                c.A1 = 0u;
                c.RA = 2149427964u;
                func_801D9E50(c, m);
                c.V1 = mem.ReadU16(c.S3 + 20u);
                c.V0 = 64u;
                mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                c.V0 = c.V1 != 0u ? 262144u : 4294639616u;
                c.V0 = c.V0 | 32768u;
                mem.WriteU32(c.S3 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 46u);
                c.V1 = 33u;
                mem.WriteU32(c.S3 + 12u, 0u);
                mem.WriteU16(c.S3 + 80u, (ushort)0);
                mem.WriteU16(c.S3 + 82u, (ushort)0);
                mem.WriteU16(c.S3 + 86u, (ushort)c.V1);
                return NextSubstep(c, mem);
            }

            /// <summary>
            /// When the animation returns zero, +125 is cleared, the entity turns to the player and
            /// 4 goes to func_801D9E20. Separately, while +86 reads 77 and +125 is zero, +125 is
            /// set so the burst below runs once until +125 is cleared again.
            /// </summary>
            private static Exit Step_801DABDC(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11200u;
                c.A1 = c.S3;
                c.RA = 2149428204u;
                TE5_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    mem.WriteU8(c.S3 + 125u, (byte)0);
                    c.RA = 2149428220u;
                    TE5_GetSideToPlayer(c, m);
                    c.A0 = 4u;
                    c.V0 = (c.V0 & 1u) ^ 1u;
                    mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    c.RA = 2149428240u;
                    func_801D9E20(c, m);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
                c.V0 = 77u;
                if (c.V1 != c.V0)
                {
                    return Exit.Update;
                }
                c.V0 = mem.ReadU8(c.S3 + 125u);
                bool alreadySpawned = c.V0 != 0u;
                c.V0 = 1u;
                if (alreadySpawned)
                {
                    return Exit.Update;
                }
                mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                c.RA = 2149428280u;
                Random_te5(c, m);
                c.V0 = c.V0 & 1u;
                // (Random_te5 & 1) | 2 makes the child count 2 or 3.
                c.S0 = c.V0 | 2u;
                c.S4 = 0u;
                if (c.S0 == 0u)
                {
                    return Exit.Update;
                }
                // S5 and S2 move 32768 apart per child whether or not allocation succeeds. With
                // +20 nonzero, children get +8 = 32768, 0, -32768 and have 16 subtracted from +2.
                // With +20 zero, they get -32768, 0, 32768 and have 16 added.
                c.S6 = 0x80080000u - 23544u;
                c.S5 = 4294934528u;
                c.S2 = 0u;
                c.A0 = c.S6;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S6 + 6016u;
                    c.RA = 2149428324u;
                    TE5_AllocEntity(c, m);
                    c.S1 = c.V0;
                    c.A0 = 65u;
                    if (c.S1 != 0u)
                    {
                        c.A1 = c.S3;
                        c.A2 = c.S1;
                        c.RA = 2149428348u;
                        TE5_CreateEntityFromEntity(c, m);
                        c.RA = 2149428356u;
                        Random_te5(c, m);
                        // (Random & 31) - 64 stored as a byte is 192–223, which is -64 to -33 read
                        // signed.
                        c.V0 = (c.V0 & 31u) - 64u;
                        mem.WriteU8(c.S1 + 124u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 32768u;
                            c.V1 = mem.ReadU16(c.S1 + 2u);
                            c.V0 = c.S2 + c.V0;
                            mem.WriteU32(c.S1 + 8u, c.V0);
                            c.V1 = c.V1 - 16u;
                            mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S1 + 2u);
                            mem.WriteU32(c.S1 + 8u, c.S5);
                            c.V0 = c.V0 + 16u;
                            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        }
                    }
                    c.V0 = 32768u;
                    c.S5 = c.S5 + c.V0;
                    c.S2 = c.S2 - c.V0;
                    c.S4 = c.S4 + 1u;
                    c.V0 = c.S0 & 255u;
                    c.V0 = (uint)((int)c.S4 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A0 = c.S6;
                }
                c.A0 = c.S6;
                return Exit.Update;
            }

            /// <summary>
            /// Four sub-states around the global halfword at 0x80070000 + 10804. Every exit goes
            /// through SyncLinkedEntity or SyncLinkedEntityIfFlagged, so the S1 record follows this
            /// entity while that halfword is nonzero. Sub-state 0 waits for func_801C1A2C to drop
            /// below 80. Sub-state 2 lowers +12 by 24576 per call until its animation ends.
            /// Sub-state 3 runs until +6 drops below 64.
            /// </summary>
            private static Exit Step_801DACF0(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 1u)
                {
                    c.RA = 2149428604u;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u + 10952u;
                    c.A1 = c.S3;
                    c.RA = 2149428620u;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S3 + 46u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.S0 = 0x80070000u + 10804u;
                    c.V0 = c.V0 - 2048u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    // Sub-state 1 sets the halfword to 1, with 0x80070000 + 10808 set to 1 and +
                    // 10806 to 0. This needs bit 1 of TE5_GetSideToPlayer clear, the dispatcher
                    // value under 32 and func_801C1A2C under 64. The flagged sync at the end then
                    // copies in that same call.
                    c.V0 = mem.ReadU16(c.S0);
                    if (c.V0 != 0u)
                    {
                        return SyncLinkedEntity(c, mem);
                    }
                    c.RA = 2149428688u;
                    TE5_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u)
                    {
                        return SyncLinkedEntityIfFlagged(c, mem);
                    }
                    c.RA = 2149428708u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                    c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        return SyncLinkedEntityIfFlagged(c, mem);
                    }
                    c.RA = 2149428728u;
                    func_801C1A2C(c, m);
                    bool close = (int)c.V0 < 64;
                    c.V0 = 1u;
                    if (close)
                    {
                        mem.WriteU16(c.S0, (ushort)c.V0);
                        c.At = 0x80070000u;
                        mem.WriteU16(c.At + 10808u, (ushort)c.V0);
                        mem.WriteU16(c.At + 10806u, (ushort)0);
                    }
                    return SyncLinkedEntityIfFlagged(c, mem);
                }

                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        return SyncLinkedEntityIfFlagged(c, mem);
                    }
                    c.A0 = 0x80180000u + 10944u;
                    c.A1 = c.S3;
                    c.RA = 2149428548u;
                    TE5_AnimateEntity(c, m);
                    c.RA = 2149428556u;
                    func_801C1AA4(c, m);
                    c.RA = 2149428564u;
                    func_801C1A2C(c, m);
                    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(c.S3 + 46u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                    }
                    return SyncLinkedEntityIfFlagged(c, mem);
                }

                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    c.RA = 2149428776u;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u + 10960u;
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.A1 = c.S3;
                    c.V0 = c.V0 - 24576u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.RA = 2149428804u;
                    TE5_AnimateEntity(c, m);
                    c.V1 = 64u;
                    if (c.V0 != 0u)
                    {
                        return SyncLinkedEntityIfFlagged(c, mem);
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(0x80070000u + 10804u);
                    if (c.V0 != 0u)
                    {
                        return SyncLinkedEntity(c, mem);
                    }
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V0 - 24576u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    return SyncLinkedEntityIfFlagged(c, mem);
                }

                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    return SyncLinkedEntityIfFlagged(c, mem);
                }

                c.S0 = 0x80070000u + 10804u;
                c.V0 = mem.ReadU16(c.S0);
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u + 10976u;
                    c.A1 = c.S3;
                    c.RA = 2149428908u;
                    TE5_AnimateEntity(c, m);
                    // 2924216320 | 16733 with HI >> 5 divides the decremented count by 47, and 48q
                    // - q = 47q leaves the remainder. From 64, the pulse (func_801D9E50 with 8 and
                    // -8, halfword set to 3) fires when the count becomes 47 and again at 0. The
                    // byte then wraps to 255, and the next match is 235.
                    c.V1 = 2924216320u | 16733u;
                    c.V0 = mem.ReadU8(c.S3 + 124u);
                    c.V0 = c.V0 - 1u;
                    c.A0 = c.V0 & 255u;
                    MultiplyUnsigned(c, c.A0, c.V1);
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V1 = c.HI >> 5;
                    c.V0 = ((c.V1 << 1) + c.V1) << 4;
                    c.V0 = c.V0 - c.V1;
                    c.A0 = (c.A0 - c.V0) & 255u;
                    bool pulse = c.A0 == 0u;
                    c.A0 = 8u;
                    if (pulse)
                    {
                        c.A1 = 4294967288u;
                        c.RA = 2149428984u;
                        func_801D9E50(c, m);
                        c.V0 = 3u;
                        mem.WriteU16(c.S0, (ushort)c.V0);
                    }
                }
                else
                {
                    c.A0 = 0x80180000u + 10852u;
                    c.A1 = c.S3;
                    c.RA = 2149429012u;
                    TE5_AnimateEntity(c, m);
                }
                c.RA = 2149429020u;
                func_801C1AA4(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 6u);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // Once +6 is below 64 (signed), the halfword is cleared before the final
                    // SyncLinkedEntityIfFlagged, so no copy happens on that call. BeginWalk's
                    // result is dropped because the step always ends through that call.
                    mem.WriteU16(0x80070000u + 10804u, (ushort)0);
                    c.At = 0x80070000u;
                    c.RA = 2149429056u;
                    TE5_GetSideToPlayer(c, m);
                    c.V0 = (c.V0 & 1u) ^ 1u;
                    mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S3 + 20u);
                    c.V0 = 80u;
                    mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                    c.V0 = c.V1 != 0u ? 65536u | 49152u : 4294836224u | 16384u;
                    BeginWalk(c, m, mem, 2149429120u);
                }
                return SyncLinkedEntityIfFlagged(c, mem);
            }

            /// <summary>
            /// Sub-state 0 turns to the player on each call and counts ended animations in +125. It
            /// lowers +12 by 10240 while +86 is 6 or 7 and otherwise raises it by 4096. After two
            /// ended animations, +8 becomes 262144 or 4294705152 (-262144) by +20 and +12 becomes
            /// 294912. Sub-state 1 lowers +12 by 6144 with the 32768 floor until
            /// TE5_CheckColliderOffsets returns nonzero.
            /// </summary>
            private static Exit Step_801DAFB4(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 1u)
                {
                    c.RA = 2149429444u;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u + 10936u;
                    c.A1 = c.S3;
                    c.RA = 2149429460u;
                    TE5_AnimateEntity(c, m);
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V1 = 32768u;
                    c.V0 = c.V0 - 6144u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        mem.WriteU32(c.S3 + 12u, c.V1);
                    }
                    c.A0 = 0x80180000u + 11536u;
                    c.A1 = 0u;
                    c.RA = 2149429508u;
                    TE5_CheckColliderOffsets(c, m);
                    if (c.V0 == 0u)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    mem.WriteU16(c.S3 + 80u, (ushort)0);
                    mem.WriteU16(c.S3 + 82u, (ushort)0);
                    mem.WriteU8(c.S3 + 125u, (byte)0);
                    return NextSubstep(c, mem);
                }

                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        return Exit.Update;
                    }
                    // Sub-state 2 lowers +12 by 14336 and latches +125 from TE5_UnkCollisionFunc3.
                    // +8 moves 4096 toward zero side by +20: subtracted when +20 is nonzero, added
                    // otherwise. At +86 = 94, func_801D9E50 gets 2 and -2. The sub-state ends
                    // through SetStepTen once the animation ends with +125 set.
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.A0 = 0x80180000u + 11488u;
                    c.V0 = c.V0 - 14336u;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    c.RA = 2149429560u;
                    TE5_UnkCollisionFunc3(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        mem.WriteU8(c.S3 + 125u, (byte)1);
                    }
                    c.V0 = 1u;
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.S3 + 8u);
                        c.V0 = c.V0 - 4096u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S3 + 8u);
                        c.V0 = c.V0 + 4096u;
                    }
                    mem.WriteU32(c.S3 + 8u, c.V0);
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
                    c.V0 = 94u;
                    c.A0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.A1 = 4294967294u;
                        c.RA = 2149429644u;
                        func_801D9E50(c, m);
                    }
                    c.A0 = 0x80180000u + 11168u;
                    c.A1 = c.S3;
                    c.RA = 2149429660u;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 != 0u)
                    {
                        return Exit.Update;
                    }
                    c.V0 = mem.ReadU8(c.S3 + 125u);
                    if (c.V0 != 0u)
                    {
                        return SetStepTen(c, m);
                    }
                    return Exit.Update;
                }

                if (c.V1 != 0u)
                {
                    return Exit.Update;
                }

                c.RA = 2149429240u;
                TE5_GetSideToPlayer(c, m);
                c.V0 = (c.V0 & 1u) ^ 1u;
                mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                c.A0 = 0x80180000u + 10872u;
                c.A1 = c.S3;
                c.RA = 2149429268u;
                TE5_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU8(c.S3 + 125u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                }
                c.RA = 2149429300u;
                func_801C1AA4(c, m);
                c.V0 = mem.ReadU16(c.S3 + 86u);
                c.V0 = c.V0 - 6u;
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V0 - 10240u;
                }
                else
                {
                    c.V0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V0 + 4096u;
                }
                mem.WriteU32(c.S3 + 12u, c.V0);
                c.V0 = mem.ReadU8(c.S3 + 125u);
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                c.V0 = mem.ReadU16(c.S3 + 46u);
                c.V1 = mem.ReadU16(c.S3 + 20u);
                mem.WriteU8(c.S3 + 125u, (byte)0);
                mem.WriteU16(c.S3 + 80u, (ushort)0);
                mem.WriteU16(c.S3 + 82u, (ushort)0);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                c.V0 = c.V1 != 0u ? 262144u : 4294705152u;
                mem.WriteU32(c.S3 + 8u, c.V0);
                c.V0 = 262144u | 32768u;
                mem.WriteU32(c.S3 + 12u, c.V0);
                return Exit.Update;
            }

            /// <summary>
            /// Nothing else happens while bit 0 of TE5_UnkCollisionFunc3 is clear. On each call
            /// where it is set, +86 becomes 80 and +124 increments. SetStepTen runs when the
            /// counter read 17 or more before the increment, so from 0 that is the eighteenth such
            /// call.
            /// </summary>
            private static Exit Step_801DB1BC(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11100u;
                c.A1 = c.S3;
                c.RA = 2149429708u;
                TE5_AnimateEntity(c, m);
                c.A0 = 0x80180000u + 11488u;
                c.RA = 2149429724u;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = 80u;
                if (c.V0 == 0u)
                {
                    return Exit.Update;
                }
                c.V0 = mem.ReadU8(c.S3 + 124u);
                mem.WriteU16(c.S3 + 86u, (ushort)c.V1);
                c.V1 = c.V0 + 1u;
                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                return SetStepTen(c, m);
            }

            /// <summary>
            /// Clears the global halfword first. While the collision bit is set, +125 counts up and
            /// an animation plays. When the animation returns zero, +108 becomes 128, +25 gains bit
            /// 8, +24 gains bits 16 and 32, and 35 goes to func_801D9E20.
            /// </summary>
            private static Exit Step_801DB210(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = 0x80070000u + 10804u;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    mem.WriteU16(c.V1, (ushort)0);
                }
                c.A0 = 0x80180000u + 11488u;
                c.RA = 2149429820u;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                c.A1 = c.S3;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u + 11244u;
                    c.V0 = mem.ReadU8(c.S3 + 125u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                    c.RA = 2149429860u;
                    TE5_AnimateEntity(c, m);
                    bool finished = c.V0 == 0u;
                    c.A0 = 35u;
                    if (finished)
                    {
                        c.V0 = 128u;
                        mem.WriteU8(c.S3 + 108u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 25u);
                        c.V1 = mem.ReadU8(c.S3 + 24u);
                        c.V0 = c.V0 | 8u;
                        c.V1 = c.V1 | 48u;
                        mem.WriteU8(c.S3 + 25u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 24u, (byte)c.V1);
                        c.RA = 2149429904u;
                        func_801D9E20(c, m);
                    }
                }
                // When +125 is exactly 1 it is bumped to 2 and func_801D9E50 gets 22 and -32. From
                // a +125 of zero, that happens once, on the first call with the collision bit set.
                c.V1 = mem.ReadU8(c.S3 + 125u);
                c.V0 = 1u;
                c.A0 = 22u;
                if (c.V1 != c.V0)
                {
                    return Exit.Update;
                }
                c.V0 = mem.ReadU8(c.S3 + 125u);
                c.A1 = 4294967264u;
                c.V0 = c.V0 + 1u;
                mem.WriteU8(c.S3 + 125u, (byte)c.V0);
                c.RA = 2149429940u;
                func_801D9E50(c, m);
                return Exit.Update;
            }

            /// <summary>
            /// Counts +108 down by 4 per call (adding 252 to the byte) and hands the entity to
            /// DestroySelfIf once it falls below 16. When the low four bits are zero and the high
            /// four bits are 5 or more, it makes an entity with A0 = 2 and +48 = 2, offset by a
            /// table entry indexed by the high bits minus 5. From 128, entities appear at 128, 112,
            /// 96 and 80 (entries 3, 2, 1, 0), and the step ends on the 29th call, when 16 becomes
            /// 12.
            /// </summary>
            private static Exit Step_801DB2BC(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU8(c.S3 + 108u);
                c.V0 = c.V1 & 15u;
                c.S0 = c.V1 >> 4;
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.S0 < 5u ? 1 : 0);
                    c.S4 = c.S0 - 5u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0x80080000u - 11512u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149429996u;
                        TE5_AllocEntity(c, m);
                        c.S1 = c.V0;
                        c.A0 = 2u;
                        if (c.S1 != 0u)
                        {
                            c.A1 = c.S3;
                            c.A2 = c.S1;
                            c.RA = 2149430020u;
                            TE5_CreateEntityFromEntity(c, m);
                            c.V0 = 2u;
                            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S3 + 20u);
                            bool flipped = c.V0 != 0u;
                            c.V0 = c.S4 << 2;
                            c.V1 = mem.ReadU16(c.S1 + 2u);
                            // Entries are four bytes: an x offset halfword at 11568 and a y offset
                            // at 11570 past 0x80180000. x is subtracted when +20 is nonzero and
                            // added otherwise; y is always added.
                            c.At = 0x80180000u + c.V0;
                            c.V0 = mem.ReadU16(c.At + 11568u);
                            c.V1 = flipped ? c.V1 - c.V0 : c.V1 + c.V0;
                            mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
                            c.V0 = c.S4 << 2;
                            c.V1 = mem.ReadU16(c.S1 + 6u);
                            c.At = 0x80180000u + c.V0;
                            c.V0 = mem.ReadU16(c.At + 11570u);
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU16(c.S1 + 6u, (ushort)c.V1);
                        }
                    }
                }
                c.V0 = mem.ReadU8(c.S3 + 108u);
                c.V0 = c.V0 + 252u;
                mem.WriteU8(c.S3 + 108u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S3 + 108u);
                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                return DestroySelfIf(c, m);
            }

            /// <summary>
            /// Sub-states 0–5 read a handler address from the table at 0x801C0000 - 12620, four
            /// bytes each, and go through RunShared, so only RunShared's cases or its dispatcher
            /// fallback can run. Sub-state 6 or more does nothing.
            /// </summary>
            private static Exit Step_801DB394(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    return Exit.Update;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000u + c.V0;
                c.V0 = mem.ReadU32(c.At - 12620u);
                return RunShared(c, m, mem, c.V0);
            }

            /// <summary>
            /// Advances the sub-state when bit 0 of TE5_UnkCollisionFunc3 is set, and on each call
            /// clears the global halfword at 0x80070000 + 10804 if it is nonzero.
            /// </summary>
            private static Exit Step_801DB3C0(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11488u;
                c.RA = 2149430224u;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU16(c.S3 + 46u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                }
                c.V1 = 0x80070000u + 10804u;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    mem.WriteU16(c.V1, (ushort)0);
                }
                return Exit.Update;
            }

            /// <summary>
            /// Allocates two type-2 primitives and ends through DestroySelfAndExit on failure. Each
            /// node starts at the entity's position, with fixed bytes at +4–6 and +16–18, 51 at
            /// +50, and the entity's +36 plus 2 at +38. The entity's own +36 is read in the loop
            /// before it is set to +126 minus 8.
            /// </summary>
            private static Exit Step_801DB40C(CpuContext c, IMemory m, PSMemory mem)
            {
                if (!AllocPrims(c, m, mem, 2u, 2u, 2149430308u))
                {
                    return DestroySelfAndExit(c, m);
                }
                c.V0 = mem.ReadU32(c.S3 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S3 + 100u, c.A0);
                mem.WriteU32(c.S3 + 128u, c.S2);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S3 + 52u, c.V0);
                // This do–while stops at a zero link, so it works for whatever number of nodes the
                // list holds.
                if (c.S2 != 0u)
                {
                    c.A3 = 128u;
                    c.A2 = 64u;
                    c.A0 = 96u;
                    c.V1 = 32u;
                    c.A1 = 51u;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU8(c.S2 + 4u, (byte)c.A3);
                        mem.WriteU8(c.S2 + 16u, (byte)c.A2);
                        mem.WriteU8(c.S2 + 5u, (byte)c.A0);
                        mem.WriteU8(c.S2 + 17u, (byte)c.V1);
                        mem.WriteU8(c.S2 + 6u, (byte)c.A0);
                        mem.WriteU8(c.S2 + 18u, (byte)c.V1);
                        c.V0 = mem.ReadU16(c.S3 + 2u);
                        mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 6u);
                        mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 36u);
                        mem.WriteU16(c.S2 + 50u, (ushort)c.A1);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                        c.S2 = mem.ReadU32(c.S2);
                    }
                    while (c.S2 != 0u);
                }
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = mem.ReadU8(c.S3 + 126u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 - 8u;
                mem.WriteU16(c.S3 + 36u, (ushort)c.V0);
                mem.WriteU16(c.S3 + 46u, (ushort)c.V1);
                return Exit.Update;
            }

            /// <summary>
            /// Adds 6 to +124 per call and moves the first primitive's +20 by S4 and the second's
            /// by -S4. S4 is 6 while the counter is below 129 and 4294967288 (-8) after that. From
            /// 0, the counter goes 6…126 over 21 calls and 132…246 over 20, so the first node ends
            /// 126 - 160 = -34 from its start. At 241 or more, FreeSwirlPrims runs and the counter
            /// is cleared.
            /// </summary>
            private static Exit Step_801DB4F8(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V0 = c.V0 + 6u;
                mem.WriteU8(c.S3 + 124u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
                c.S4 = c.V0 != 0u ? 6u : 4294967288u;
                c.S2 = mem.ReadU32(c.S3 + 128u);
                c.V0 = mem.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 + c.S4;
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.S2 = mem.ReadU32(c.S2);
                c.V0 = mem.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 - c.S4;
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V0 = (uint)(c.V0 < 241u ? 1 : 0);
                c.V1 = 3303800832u;
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                FreeSwirlPrims(c, m, mem, 2149430672u);
                c.V0 = mem.ReadU16(c.S3 + 46u);
                mem.WriteU8(c.S3 + 124u, (byte)0);
                return NextSubstep(c, mem);
            }

            /// <summary>
            /// Allocates 111 type-2 primitives and splits them into 31 ring nodes, kept from +128,
            /// and 80 spark nodes, whose head is stored at +136 for UpdateSparks. Neither loop
            /// checks for a zero link, so both depend on the full 111. Allocation failure ends
            /// through DestroySelfAndExit.
            /// </summary>
            private static Exit Step_801DB59C(CpuContext c, IMemory m, PSMemory mem)
            {
                c.S4 = 0u;
                if (!AllocPrims(c, m, mem, 2u, 111u, 2149430712u))
                {
                    return DestroySelfAndExit(c, m);
                }
                c.T2 = 2u;
                c.T1 = 96u;
                c.A3 = 64u;
                c.T0 = 16u;
                c.A2 = 8u;
                c.A1 = 0x80180000u + 10520u;
                c.V0 = mem.ReadU32(c.S3 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S3 + 100u, c.A0);
                mem.WriteU32(c.S3 + 128u, c.S2);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S3 + 52u, c.V0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S2 + 7u, (byte)c.T2);
                    mem.WriteU8(c.S2 + 4u, (byte)c.T1);
                    mem.WriteU8(c.S2 + 5u, (byte)c.A3);
                    mem.WriteU8(c.S2 + 6u, (byte)c.A3);
                    mem.WriteU8(c.S2 + 16u, (byte)c.T0);
                    mem.WriteU8(c.S2 + 17u, (byte)c.A2);
                    mem.WriteU8(c.S2 + 18u, (byte)c.A2);
                    c.V0 = mem.ReadU16(c.S3 + 2u);
                    mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 6u);
                    mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                    // Each ring node reads one word from a table at 0x80180000 + 10520, four bytes
                    // per node. Its high half goes to +32 and its low half to +44 as the radius
                    // growth pair; the radius at +34/+46 starts at zero.
                    c.V0 = mem.ReadU32(c.A1);
                    mem.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = mem.ReadU16(c.SP + 18u);
                    c.S4 = c.S4 + 1u;
                    mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 16u);
                    mem.WriteU16(c.S2 + 34u, (ushort)0);
                    mem.WriteU16(c.S2 + 46u, (ushort)0);
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S3 + 36u);
                    c.V0 = 51u;
                    mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S4 < 31 ? 1 : 0);
                    c.V1 = c.V1 + 2u;
                    mem.WriteU16(c.S2 + 38u, (ushort)c.V1);
                    c.S2 = mem.ReadU32(c.S2);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 4u;
                }
                c.A1 = c.A1 + 4u;
                mem.WriteU32(c.S3 + 136u, c.S2);
                c.S4 = 0u;
                c.S5 = 112u;
                c.V0 = 1u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S2 + 7u, (byte)c.V0);
                    c.V0 = 2u;
                    mem.WriteU8(c.S2 + 4u, (byte)c.S5);
                    mem.WriteU8(c.S2 + 5u, (byte)c.S5);
                    mem.WriteU8(c.S2 + 6u, (byte)c.S5);
                    mem.WriteU8(c.S2 + 12u, (byte)c.V0);
                    mem.WriteU8(c.S2 + 13u, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S3 + 36u);
                    c.V0 = 51u;
                    mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                    c.V1 = c.V1 + 2u;
                    mem.WriteU16(c.S2 + 38u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S3 + 2u);
                    mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 6u);
                    mem.WriteU16(c.S2 + 20u, (ushort)0);
                    mem.WriteU16(c.S2 + 22u, (ushort)0);
                    mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                    // (Random & 15) << 8 gives one of 16 angles 256 apart, from 0 to 3840. Random
                    // & 7 picks a four-byte speed from the table at 0x80180000 + 10776. rsin ×
                    // speed >> 12 becomes the step for the +8 pair, split into +32 (high) and +44
                    // (low); rcos gives the +10 pair's step in +34/+46.
                    c.RA = 2149431044u;
                    Random_te5(c, m);
                    c.S0 = c.V0 & 7u;
                    c.RA = 2149431052u;
                    Random_te5(c, m);
                    c.S1 = (c.V0 & 15u) << 8;
                    c.A0 = c.S1;
                    c.RA = 2149431068u;
                    SoTN_main.rsin(c, m);
                    c.V1 = 0x80180000u + 10776u;
                    c.S0 = (c.S0 << 2) + c.V1;
                    c.V1 = mem.ReadU32(c.S0);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    c.V1 = (uint)((int)c.V0 >> 12);
                    mem.WriteU32(c.SP + 40u, c.V1);
                    c.V0 = mem.ReadU16(c.SP + 42u);
                    mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 40u);
                    c.A0 = c.S1;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    c.RA = 2149431136u;
                    SoTN_main.rcos(c, m);
                    c.V1 = mem.ReadU32(c.S0);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    c.V1 = (uint)((int)c.V0 >> 12);
                    mem.WriteU32(c.SP + 44u, c.V1);
                    c.V0 = mem.ReadU16(c.SP + 46u);
                    mem.WriteU16(c.S2 + 34u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 44u);
                    c.S4 = c.S4 + 1u;
                    mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    c.RA = 2149431188u;
                    // Random & 23 keeps bits 0–2 and 4, so the delay at +16 is 0–7 or 16–23. +28
                    // starts at zero for UpdateSparks' 33 and 49 thresholds.
                    Random_te5(c, m);
                    c.V0 = c.V0 & 23u;
                    mem.WriteU8(c.S2 + 16u, (byte)c.V0);
                    c.V0 = (uint)((int)c.S4 < 80 ? 1 : 0);
                    mem.WriteU8(c.S2 + 28u, (byte)0);
                    c.S2 = mem.ReadU32(c.S2);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = 1u;
                }
                c.V0 = 1u;
                c.V0 = mem.ReadU16(c.S3 + 46u);
                return NextSubstep(c, mem);
            }

            /// <summary>
            /// Plays an animation and moves both lists on each call, the ring growing only while
            /// +124 is below 12. When +124 read 49 or more before its increment, +24 becomes 48,
            /// +108 becomes 128, +25 gains bit 8 and the sub-state advances; from 0, that is the
            /// 50th call.
            /// </summary>
            private static Exit Step_801DB7C4(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11276u;
                c.A1 = c.S3;
                c.RA = 2149431252u;
                TE5_AnimateEntity(c, m);
                UpdateSparks(c, m, mem);
                SwirlPrims(c, m, mem, false, 12u, 2149431660u, 2149431712u);
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V1 = c.V0 + 1u;
                c.V0 = (uint)(c.V0 < 49u ? 1 : 0);
                mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = 48u;
                mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU8(c.S3 + 108u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S3 + 25u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 8u;
                mem.WriteU8(c.S3 + 25u, (byte)c.V0);
                mem.WriteU16(c.S3 + 46u, (ushort)c.V1);
                return Exit.Update;
            }

            /// <summary>
            /// Moves both lists with the ring fading and counts +108 down by 4. A result of 225 or
            /// more is treated as a wrap below zero and replaced by 0, so from 128 the byte reaches
            /// 0 in 32 calls and stays there. When +124 read 78 or more, it is cleared,
            /// FreeSwirlPrims runs and the step ends through DestroySelfAndExit.
            /// </summary>
            private static Exit Step_801DBA2C(CpuContext c, IMemory m, PSMemory mem)
            {
                UpdateSparks(c, m, mem);
                SwirlPrims(c, m, mem, true, 20u, 2149432300u, 2149432352u);
                c.V0 = mem.ReadU8(c.S3 + 108u);
                c.V0 = c.V0 + 252u;
                mem.WriteU8(c.S3 + 108u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S3 + 108u);
                c.V0 = (uint)(c.V0 < 225u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    mem.WriteU8(c.S3 + 108u, (byte)0);
                }
                c.V0 = mem.ReadU8(c.S3 + 124u);
                c.V1 = c.V0 + 1u;
                c.V0 = (uint)(c.V0 < 78u ? 1 : 0);
                mem.WriteU8(c.S3 + 124u, (byte)c.V1);
                if (c.V0 != 0u)
                {
                    return Exit.Update;
                }
                mem.WriteU8(c.S3 + 124u, (byte)0);
                FreeSwirlPrims(c, m, mem, 2149432540u);
                return DestroySelfAndExit(c, m);
            }

            /// <summary>
            /// Plays its animation and then shares FallAndCheckLanding with Step_801DBD04.
            /// </summary>
            private static Exit Step_801DBCEC(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11360u;
                c.A1 = c.S3;
                c.RA = 2149432572u;
                TE5_AnimateEntity(c, m);
                return FallAndCheckLanding(c, m, mem);
            }

            /// <summary>
            /// Adds +140 to +8 and negates +140 once +8 leaves -53248…53248. Adding 53248 maps that
            /// range to 0…106496, so one unsigned compare catches both ends. +8 = 54000 gives
            /// 107248 and reverses; -54000 wraps to a very large value and reverses too.
            /// </summary>
            private static Exit Step_801DBD04(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A0 = 0x80180000u + 11388u;
                c.A1 = c.S3;
                c.RA = 2149432596u;
                TE5_AnimateEntity(c, m);
                c.V0 = mem.ReadU32(c.S3 + 8u);
                c.V1 = mem.ReadU32(c.S3 + 140u);
                c.A0 = 65536u | 40960u;
                c.V0 = c.V0 + c.V1;
                c.V1 = 53248u;
                mem.WriteU32(c.S3 + 8u, c.V0);
                c.V0 = c.V0 + c.V1;
                c.A0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                if (c.A0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S3 + 140u);
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S3 + 140u, c.V0);
                }
                return FallAndCheckLanding(c, m, mem);
            }

            /// <summary>
            /// Lowers +12 by 14336, then uses bit 0 of TE5_UnkCollisionFunc3 as DestroySelfIf's
            /// condition, so a set bit hands the entity to the dispatcher target while the step
            /// still returns Update.
            /// </summary>
            private static Exit FallAndCheckLanding(CpuContext c, IMemory m, PSMemory mem)
            {
                c.V0 = mem.ReadU32(c.S3 + 12u);
                c.A0 = 0x80180000u + 11520u;
                c.V0 = c.V0 - 14336u;
                mem.WriteU32(c.S3 + 12u, c.V0);
                c.RA = 2149432680u;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                return DestroySelfIf(c, m);
            }

            /// <summary>
            /// Prints the signed +86 with FntPrint, using a format string at a fixed address. It
            /// increments +86 once for each stretch in which bit 128 of the global halfword at
            /// 0x80090000 + 28480 is set. The first call that sees the bit sets bit 0 of +48 and
            /// bumps +86, later calls wait while +48 is nonzero, and a call that sees the bit clear
            /// resets +48.
            /// </summary>
            private static Exit Step_801DBD84(CpuContext c, IMemory m, PSMemory mem)
            {
                c.A1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
                c.A0 = 0x801C0000u - 13156u;
                c.RA = 2149432728u;
                SoTN_main.FntPrint(c, m);
                c.V0 = mem.ReadU16(0x80090000u + 28480u);
                c.V0 = c.V0 & 128u;
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU16(c.S3 + 48u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S3 + 86u);
                        c.V1 = mem.ReadU16(c.S3 + 48u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 | 1u;
                        mem.WriteU16(c.S3 + 86u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 48u, (ushort)c.V1);
                    }
                }
                else
                {
                    mem.WriteU16(c.S3 + 48u, (ushort)0);
                }
                return Exit.Update;
            }
        }
    }
}
