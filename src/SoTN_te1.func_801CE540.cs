/*
 * Per-call update code for records in PSMemory that are addressed through A0. Each method reads
 * and writes fields at fixed offsets and calls helpers with arguments in A0–A2, setting RA before
 * helper calls to the address control resumes at. func_801CE75C is the main state machine: it
 * jumps through a table indexed by halfword +0x2C, uses +0x2E as a sub-state and +0x8C as a
 * countdown, and passes S1 + 0xBC to TE1_CreateEntityFromEntity. TE1_EntityBoneHalberdAttack reads
 * a record 0xBC bytes below its own, and func_801CE58C runs a separate set-up then countdown
 * cycle. func_801CE540, func_801CE564, func_801CEABC and func_801CEC54 have no prologue and end by
 * restoring RA and S0–S5 from the 0x30-byte frame func_801CE75C pushes, so they depend on SP and,
 * where used, S1 still being as that method left them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Runs with S1 holding a record address and SP at a 0x30-byte frame laid out as
        /// func_801CE75C saves it. It calls TE1_DestroyEntity on S1 + 0xBC, dispatches through a
        /// word read from memory with A0 = 0x62C, calls TE1_DestroyEntity on S1, then restores RA
        /// and S0–S5 and pops the frame. Entered without that frame, the restore would load
        /// unrelated stack words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE540(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.A0 = (uint)(c.S1 + 0xBC);
            c.RA = 0x801CE548;
            TE1_DestroyEntity(c, m);
            c.V0 = 0x80040000;
            // The target is not fixed: it is the word stored at 0x80040000 - 0x3928 = 0x8003C6D8,
            // read at call time, so whatever was last written there is what Dispatcher.Call runs.
            c.V0 = memory.ReadU32(c.V0 - 0x3928);
            c.A0 = 0x62C;
            c.RA = 0x801CE55C;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (uint)c.S1;
            c.RA = 0x801CE564;
            TE1_DestroyEntity(c, m);
            // These offsets match the stores in func_801CE75C's prologue: S0 at 0x10, S1 at 0x14,
            // S2 at 0x18, S3 at 0x1C, S4 at 0x20, S5 at 0x24, RA at 0x28.
            c.RA = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x30);
        }


        /// <summary>
        /// Only the restore step of the 0x30-byte frame func_801CE75C pushes: it reloads RA and
        /// S0–S5 and adds 0x30 to SP, so it must run once per push with SP unchanged since; a
        /// second run would pop past the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE564(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.RA = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x30);
        }


        /// <summary>
        /// Per-call update for the record at A0, chosen by its halfword +0x2C. Zero means set-up:
        /// TE1_InitializeEntity, flag bits in +0x34, +0x56, and a sign flip of the word at +0x08
        /// when +0x14 is set. Nonzero means the byte at +0x88 counts down, adding a table step to
        /// +0x1E on each call and, when the count runs out, rewriting +0x26, +0x28, +0x30 and
        /// +0x2C. S0 and RA live in its own 0x18-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE58C(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.SP = (uint)(c.SP - 0x18);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V0 != 0)
            {
                // The decrement is stored as a byte and tested after masking with 0xFF, so 1
                // becomes 0 and takes the reset branch, while 0 wraps to 0xFF and keeps counting
                // for 255 more calls.
                c.V0 = memory.ReadU8(c.S0 + 0x88);
                c.V0 = (uint)(c.V0 - 1);
                memory.WriteU8(c.S0 + 0x88, (byte)c.V0);
                c.V0 &= 0xFF;
                if (c.V0 == 0)
                {
                    // On expiry +0x26 = 2, word +0x28 = 0x801C0000 + 0x5BC0 = 0x801C5BC0, and
                    // +0x30 and +0x2C both go to zero, so the next call takes the set-up branch.
                    c.V0 = 2;
                    memory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 = (uint)(c.V0 + 0x5BC0);
                    memory.WriteU32(c.S0 + 0x28, c.V0);
                    memory.WriteU16(c.S0 + 0x30, 0);
                    memory.WriteU16(c.S0 + 0x2C, 0);
                }
                else
                {
                    c.V0 = 2;
                    c.V0 = memory.ReadU16(c.S0 + 0x30);
                    c.V1 = memory.ReadU16(c.S0 + 0x1E);
                    // Halfword +0x30 is an index scaled by 2: +0x30 = 3 reads the halfword at
                    // 0x80182048 + 6 = 0x8018204E and adds it to +0x1E, the sum wrapping at 16
                    // bits on store.
                    c.V0 = (uint)((c.V0 << 1) >>> 0);
                    c.At = 0x80180000;
                    c.At = (uint)(c.At + c.V0); // ADDU
                    c.V0 = memory.ReadU16(c.At + 0x2048);
                    c.V1 = (uint)(c.V1 + c.V0); // ADDU
                    memory.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                    c.RA = 0x801CE5F0;
                    // Two calls in fixed order after +0x1E is updated, the dispatched routine at
                    // 0x801C3AC8 and then func_801C3A98; A0 still holds the record address from
                    // entry, as this branch never rewrites it.
                    Dispatcher.Call(c, m, 0x801C3AC8);
                    c.RA = 0x801CE5F8;
                    func_801C3A98(c, m);
                }
            }
            else
            {
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0xAA0);
                c.RA = 0x801CE624;
                TE1_InitializeEntity(c, m);
                // The mask is 0xC0200000 | 0x2000 = 0xC0202000. It is ORed into the word at +0x34
                // read after TE1_InitializeEntity, so these bits are added to whatever that call
                // left instead of replacing it.
                c.A0 = 0xC0200000;
                c.A0 = (uint)(c.A0 | 0x2000);
                c.V0 = memory.ReadU32(c.S0 + 0x34);
                c.V1 = 4;
                memory.WriteU8(c.S0 + 0x19, (byte)c.V1);
                c.V1 = memory.ReadU16(c.S0 + 0x14);
                c.V0 = (uint)(c.V0 | c.A0);
                memory.WriteU32(c.S0 + 0x34, c.V0);
                // +0x56 gets +0x30 plus 0x20 in both branches, e.g. +0x30 = 5 gives 0x25.
                c.V0 = memory.ReadU16(c.S0 + 0x30);
                memory.WriteU16(c.S0 + 0x3C, 0);
                c.V0 = (uint)(c.V0 + 0x20);
                // When halfword +0x14 is nonzero the word at +0x08 is negated in two's complement,
                // e.g. 0x00010000 becomes 0xFFFF0000; zero leaves it unchanged.
                if (c.V1 == 0)
                {
                    memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                }
                else
                {
                    memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                    c.V0 = memory.ReadU32(c.S0 + 0x08);
                    c.V0 = (uint)(0 - c.V0);
                    memory.WriteU32(c.S0 + 0x08, c.V0);
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }


        /// <summary>
        /// Keeps the record at A0 in step with the record 0xBC bytes below it, the same spacing
        /// func_801CE75C uses when it passes S1 + 0xBC to TE1_CreateEntityFromEntity. On the first
        /// call (+0x2C zero) it runs TE1_InitializeEntity with 0x80180AAC and sets +0x3C to 1. Each
        /// call then copies words 0 and 4 and halfword +0x14 from the lower record, picks an 8-byte
        /// table entry from the lower record's +0x56, and calls TE1_DestroyEntity on itself once
        /// the lower +0x26 is no longer 0x25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBoneHalberdAttack(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.SP = (uint)(c.SP - 0x18);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0xAAC);
                c.RA = 0x801CE6B4;
                TE1_InitializeEntity(c, m);
                c.V0 = 0x1;
                memory.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
            }
            // Negative offsets reach the lower record: -0xBC and -0xB8 are its words 0 and 4,
            // -0xA8 its +0x14, -0x96 its +0x26, and -0x66 its +0x56 (0xBC - 0x66 = 0x56).
            c.V0 = memory.ReadU32(c.S0 - 0xBC);
            c.V1 = memory.ReadU32(c.S0 - 0xB8);
            memory.WriteU32(c.S0 + 0x00, c.V0);
            memory.WriteU32(c.S0 + 0x04, c.V1);
            // The signed halfword minus 0xD becomes the table index, clamped to 0 when negative
            // and reset to 0 below when it is 8 or more: 16 gives 3, 5 gives -8 and becomes 0, 21
            // gives 8 and becomes 0.
            c.V1 = (uint)(short)memory.ReadU16(c.S0 - 0x66);
            c.V0 = memory.ReadU16(c.S0 - 0xA8);
            c.V1 = (uint)(c.V1 - 0xD);
            if ((int)c.V1 >= 0)
            {
                memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            }
            else {
                memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.V1 = 0;
            }
            c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.V1 << 3;
            }
            else
            {
                c.V0 = c.V1 << 3;
                c.V1 = 0;
                c.V0 = c.V1 << 3;
            }
            // Entries are 8 bytes from 0x80182104: halfwords at 0 and 2 go to +0x10 and +0x12,
            // bytes at 4 and 6 to +0x46 and +0x47; index 3 reads the entry at 0x8018211C.
            c.V1 = 0x80180000;
            c.V1 = (uint)(c.V1 + 0x2104);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (ushort)memory.ReadU16(c.V0);
            c.V0 = (uint)(c.V0 + 0x2);
            memory.WriteU16(c.S0 + 0x10, (ushort)c.V1);
            c.V1 = (ushort)memory.ReadU16(c.V0);
            c.V0 = (uint)(c.V0 + 0x2);
            memory.WriteU16(c.S0 + 0x12, (ushort)c.V1);
            c.V1 = (uint)(byte)memory.ReadU8(c.V0);
            memory.WriteU8(c.S0 + 0x46, (byte)c.V1);
            c.V0 = (uint)(byte)memory.ReadU8(c.V0 + 0x2);
            c.V1 = (ushort)memory.ReadU16(c.S0 - 0x96);
            memory.WriteU8(c.S0 + 0x47, (byte)c.V0);
            c.V0 = 0x25;
            // Any value of the lower record's +0x26 other than 0x25 makes this call
            // TE1_DestroyEntity on the record in S0, after the fields above have already been
            // written on that call.
            if (c.V1 != c.V0)
            {
                c.A0 = (uint)c.S0;
                c.RA = 0x801CE748;
                TE1_DestroyEntity(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }


        /// <summary>
        /// Per-call state machine for the record at A0, held in S1 throughout. It saves RA and
        /// S0–S5 in a 0x30-byte frame and dispatches 0x801C4578 with A0 = 8 when bit 0x100 of word
        /// +0x34 is set. It then jumps through a nine-entry word table indexed by halfword +0x2C,
        /// and values 9 and up go straight to the restore at L15. Most cases use +0x2E as a
        /// sub-state and +0x8C as a countdown, and several hand off by calling 0x801C4578 with a
        /// code in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE75C(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.SP = (uint)(c.SP - 0x30);
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x28, c.RA);
            memory.WriteU32(c.SP + 0x24, c.S5);
            memory.WriteU32(c.SP + 0x20, c.S4);
            memory.WriteU32(c.SP + 0x1C, c.S3);
            memory.WriteU32(c.SP + 0x18, c.S2);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = memory.ReadU32(c.S1 + 0x34);
            c.V0 = (uint)(c.V0 & 0x100);
            if (c.V0 != 0)
            {
                c.A0 = 0x8;
                c.RA = 0x801CE79C;
                Dispatcher.Call(c, m, 0x801C4578);
            }
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)((c.V1 < 9) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table base is 0x801C0000 - 0x14A0 = 0x801BEB60, so +0x2C = 2 loads the word
                // at 0x801BEB68.
                c.At = 0x801C0000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = memory.ReadU32(c.At - 0x14A0);
                uint cmpTarget = c.V0;
                
                // The comparisons form a small search tree on the loaded address, and each match
                // jumps to the label whose code starts there, e.g. 0x801CEA18 to L9 and 0x801CEC54
                // straight to L15. Any other value goes to Dispatcher.Call and the method returns
                // without reaching L15; func_801CEABC and func_801CEC54, named after addresses
                // inside this body, each end with that same restore.
                if (cmpTarget <= 0x801CE8C4) {
                    if(cmpTarget <= 0x801CE7EC){
                        if(cmpTarget == 0x801CE7C8){ goto L0; }
                        if(cmpTarget == 0x801CE7EC){ goto L1; }
                    } else {
                        if(cmpTarget == 0x801CE840){ goto L2; }
                        if(cmpTarget == 0x801CE8C4){ goto L4; }
                    }
                } else if(cmpTarget <= 0x801CEAD0){
                    if(cmpTarget == 0x801CEA18){ goto L9; }
                    if(cmpTarget == 0x801CEAD0){ goto L12; }
                } else {
                    if(cmpTarget == 0x801CEB64){ goto L13; }
                    if(cmpTarget == 0x801CEC54){ goto L15; }
                }
                Dispatcher.Call(c, m, c.V0);
                return;

            // Set-up case: TE1_InitializeEntity with 0x80180AB8, then +0x10 = 0xFFFF (-1 as a
            // signed halfword) and +0x12 = 2.
            L0:
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0xAB8);
                c.RA = 0x801CE7D8;
                TE1_InitializeEntity(c, m);
                c.V0 = 0xFFFFFFFF;
                memory.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                c.V0 = 0x2;
                memory.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                goto L15;
            // Waits until TE1_UnkCollisionFunc3 with 0x80182144 returns bit 0 set; until then the
            // case returns with nothing changed.
            L1:
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2144);
                c.RA = 0x801CE7FC;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = (uint)(c.V0 & 0x1);
                if (c.V0 == 0)
                {
                    c.A0 = 0x29;
                    goto L15;
                }
                c.A0 = 0x29;
                c.A1 = (uint)c.S1;
                // +0x84 gets the signed halfword at 0x80072B3E plus this record's signed +0x02,
                // e.g. 0x0010 and 0x0100 give 0x110. TE1_CreateEntityFromEntity then gets A0 =
                // 0x29, A1 = S1 and A2 = S1 + 0xBC.
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x2B3E);
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x02);
                c.A2 = (uint)(c.S1 + 0xBC);
                c.V0 = (uint)(c.V0 + c.V1);
                memory.WriteU32(c.S1 + 0x84, c.V0);
                c.RA = 0x801CE828;
                TE1_CreateEntityFromEntity(c, m);
                // +0x84 is copied to +0x140, which is field +0x84 of the block at S1 + 0xBC (0xBC
                // + 0x84 = 0x140), and +0x2C is incremented so the next call takes the following
                // table entry.
                c.V0 = memory.ReadU16(c.S1 + 0x2C);
                c.V1 = memory.ReadU32(c.S1 + 0x84);
                c.V0 = (uint)(c.V0 + 0x1);
                memory.WriteU32(c.S1 + 0x140, c.V1);
                memory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto L15;
            // S0 = S1 + 0xBC for this case, so S0 + 0x26 below is halfword +0xE2 of this record,
            // the same one L4 compares with 0x29. S2 is this record's +0x02 minus the block's
            // +0x02 (at +0xBE), and byte +0x144 is the block's +0x88.
            L2:
                c.S0 = (uint)(c.S1 + 0xBC);
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x02);
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0xBE);
                c.A0 = (uint)(byte)memory.ReadU8(c.S1 + 0x144);
                if (c.A0 == 0)
                {
                    c.S2 = (uint)(c.V0 - c.V1);
                }
                else
                {
                    c.S2 = (uint)(c.V0 - c.V1);
                    c.A0 = 0x3;
                    c.RA = 0x801CE864;
                    Dispatcher.Call(c, m, 0x801C4578);
                }
                // +0x14 becomes 1 when S2 <= 0 and 0 otherwise. With +0x02 = 100 and +0xBE = 120,
                // S2 = -20, so +0x14 = 1 and the word at +0x08 becomes 0x10000; S2 = 20 gives 0
                // and 0xFFFF0000.
                if ((int)c.S2 <= 0)
                {
                    c.V0 = 0x1;
                    memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 0x1;
                    memory.WriteU16(c.S1 + 0x14, 0);
                }
                c.V0 = (ushort)memory.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0x10000;
                }
                else
                {
                    c.V0 = 0x10000;
                    c.V0 = 0xFFFF0000;
                }
                // Same order as in L12: store +0x08, then TE1_UnkCollisionFunc2 with 0x80182154,
                // then TE1_AnimateEntity with A0 = 0x8018216C and the record in A1.
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2154);
                memory.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801CE89C;
                TE1_UnkCollisionFunc2(c, m);
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x216C);
                c.A1 = (uint)c.S1;
                c.RA = 0x801CE8AC;
                TE1_AnimateEntity(c, m);
                // While the block's +0x26 equals 0x29 this case returns. Any other value clears
                // +0x8C and falls into L5, which dispatches 0x801C4578 with A0 = 4.
                c.V1 = memory.ReadU16(c.S0 + 0x26);
                c.V0 = 0x29;
                if (c.V1 == c.V0)
                {
                    goto L15;
                }
                memory.WriteU16(c.S1 + 0x8C, 0);
                goto L5;
            // Same check as the end of L2, read directly as +0xE2: on 0x29 it enters the sub-state
            // code at L6 with V0 = 1; otherwise it clears +0x8C and takes L5.
            L4:
                c.V1 = memory.ReadU16(c.S1 + 0xE2);
                c.V0 = 0x29;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x1;
                    goto L6;
                }
                c.V0 = 0x1;
                memory.WriteU16(c.S1 + 0x8C, 0);
            L5:
                c.A0 = 0x4;
                c.RA = 0x801CE8E0;
                Dispatcher.Call(c, m, 0x801C4578);
                goto L15;
            // Sub-state +0x2E: 0 runs movement and a distance test, 1 counts +0x8C down, 2 waits
            // on TE1_UnkCollisionFunc3, 3 counts +0x8C down again, and values above 3 return.
            L6:
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L15;
                        }
                    }
                    else
                    {
                        c.V0 = 0x2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0x3;
                            goto L7;
                        }
                        c.V0 = 0x3;
                        if (c.V1 != c.V0)
                        {
                            goto L15;
                        }
                        goto L8;
                    }
                    c.A0 = 0x80180000;
                    c.A0 = (uint)(c.A0 + 0x2154);
                    c.RA = 0x801CE93C;
                    TE1_UnkCollisionFunc2(c, m);
                    c.A0 = 0x80180000;
                    c.A0 = (uint)(c.A0 + 0x216C);
                    c.A1 = (uint)c.S1;
                    c.RA = 0x801CE94C;
                    TE1_AnimateEntity(c, m);
                    // S2 is this record's +0x02 minus the block's +0x02, negated when +0x14 is
                    // nonzero, and only S2 < -24 goes on. Positions 100 and 130 with +0x14 zero
                    // give -30, so +0x56 = 0x18, byte +0x144 = 0, +0x8C = 0x10, and func_801C4598
                    // is called with A0 = 1.
                    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x02);
                    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0xBE);
                    c.A0 = memory.ReadU16(c.S1 + 0x14);
                    if (c.A0 == 0)
                    {
                        c.S2 = (uint)(c.V0 - c.V1);
                    }
                    else
                    {
                        c.S2 = (uint)(c.V0 - c.V1);
                        c.S2 = 0 - c.S2;
                    }
                    c.V0 = (uint)(((int)c.S2 < -24) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x1;
                        goto L15;
                    }
                    c.A0 = 0x1;
                    c.V0 = 0x18;
                    memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.V0 = 0x10;
                    memory.WriteU8(c.S1 + 0x144, 0);
                    memory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                    c.RA = 0x801CE98C;
                    func_801C4598(c, m);
                    goto L15;
                }
                // Sub-state 1 decrements +0x8C and tests only its low 16 bits (shift left by 16),
                // so 1 reaches zero while 0 wraps to 0xFFFF. At zero, word +0x0C = 0xFFFE0000, and
                // L10 clears +0x08 and moves +0x2E to 2.
                c.V0 = memory.ReadU16(c.S1 + 0x8C);
                c.V0 = (uint)(c.V0 - 1);
                memory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFE0000;
                    goto L15;
                }
                c.V0 = 0xFFFE0000;
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                memory.WriteU32(c.S1 + 0xC, c.V0);
                goto L10;
            // Sub-state 2: when TE1_UnkCollisionFunc3 with 0x80182144 returns bit 0 set, +0x8C is
            // set to 0x10 and +0x2E advances to 3; otherwise nothing changes.
            L7:
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2144);
                c.RA = 0x801CE9CC;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = (uint)(c.V0 & 0x1);
                if (c.V0 == 0)
                {
                    c.V1 = 0x10;
                    goto L15;
                }
                c.V1 = 0x10;
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                memory.WriteU16(c.S1 + 0x8C, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 0x1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                goto L15;
            // Sub-state 3 uses the same 16-bit countdown on +0x8C. When it hits zero, 0x801C4578
            // is dispatched with A0 = 2, and +0x2E stays 3.
            L8:
                c.V0 = memory.ReadU16(c.S1 + 0x8C);
                c.V0 = (uint)(c.V0 - 1);
                memory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0)
                {
                    goto L15;
                }
                c.A0 = 0x2;
                c.RA = 0x801CEA10;
                Dispatcher.Call(c, m, 0x801C4578);
                goto L15;
            // Sub-state 0 writes 0xFFFC0000 to +0x0C and joins L10, which clears +0x08 and moves
            // +0x2E to 1. Sub-state 1 goes to L11, and any other value returns.
            L9:
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                if (c.V1 == 0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    if (c.V1 != c.V0)
                    {
                        goto L15;
                    }
                    goto L11;  
                }
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = 0xFFFC0000;
                memory.WriteU32(c.S1 + 0xC, c.V0);
            L10:
                memory.WriteU32(c.S1 + 0x8, 0);
                c.V1 = (uint)(c.V1 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                goto L15;
            // Sub-state 1 calls TE1_AnimateEntity with 0x8018217C, then returns unless
            // TE1_UnkCollisionFunc3 with 0x80182144 sets bit 0. On that result it calls
            // TE1_PlaySfxPositional with 0x646 and increments +0x8C.
            L11:
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x217C);
                c.A1 = (uint)c.S1;
                c.RA = 0x801CEA64;
                TE1_AnimateEntity(c, m);
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2144);
                c.RA = 0x801CEA74;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = (uint)(c.V0 & 0x1);
                if (c.V0 == 0)
                {
                    goto L15;
                }
                c.A0 = 0x646;
                c.RA = 0x801CEA88;
                TE1_PlaySfxPositional(c, m);
                c.V0 = memory.ReadU16(c.S1 + 0x8C);
                c.V0 = (uint)(c.V0 + 0x1);
                memory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                // The count is sign-extended from 16 bits before the < 3 test. Below 3, +0x2E
                // drops back to 0, so L9 repeats its 0xFFFC0000 step; at 3 or more, 0x801C4578 is
                // dispatched with A0 = 5. With a count starting at 0, the third hit dispatches.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x5;
                    c.RA = 0x801CEAB4;
                    Dispatcher.Call(c, m, 0x801C4578);
                    goto L15;
                }
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = (uint)(c.V0 - 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                goto L15;
            // On sub-state 0 it draws two values from Random_te1. +0x8C = (r & 0x3F) + 0x40, in
            // 0x40–0x7F (r = 0x95 gives 0x15 + 0x40 = 0x55), and +0x14 takes the second value's
            // bit 0. Then +0x2E = 1, so no new draw happens until the countdown ends.
            L12:
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0)
                {
                    c.RA = 0x801CEAE8;
                    Random_te1(c, m);
                    c.V0 &= 0x3F;
                    c.V0 = (uint)(c.V0 + 0x40);
                    memory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                    c.RA = 0x801CEAF8;
                    Random_te1(c, m);
                    c.V1 = memory.ReadU16(c.S1 + 0x2E);
                    c.V0 &= 0x1;
                    memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    c.V1 = (uint)(c.V1 + 0x1);
                    memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                }
                c.V0 = (ushort)memory.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0x10000;
                }
                else
                {
                    c.V0 = 0x10000;
                    c.V0 = 0xFFFF0000;
                }
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2154);
                memory.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801CEB30;
                TE1_UnkCollisionFunc2(c, m);
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x216C);
                c.A1 = (uint)c.S1;
                c.RA = 0x801CEB40;
                TE1_AnimateEntity(c, m);
                // When the 16-bit countdown on +0x8C reaches zero, +0x2E is cleared, so the next
                // call draws new values for +0x8C and +0x14.
                c.V0 = memory.ReadU16(c.S1 + 0x8C);
                c.V0 = (uint)(c.V0 - 1);
                memory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0)
                {
                    goto L15;
                }
                memory.WriteU16(c.S1 + 0x2E, 0);
                goto L15;
            // Spawns up to five records, numbered 1 to 5 in S2, each from TE1_AllocEntity over
            // 0x80080000 - 0x2CF8 = 0x8007D308 up to 0x8007D308 + 0x1780 = 0x8007EA88. A zero
            // result ends the loop early at L14. Either way, TE1_PlaySfxPositional then gets 0x62D
            // and TE1_DestroyEntity is called on S1.
            L13:
                c.S2 = 0x1;
                c.S5 = 0x80080000;
                c.S5 = (uint)(c.S5 - 0x2CF8);
                c.S4 = 0x2;
                c.S3 = 0x80180000;
                c.S3 = (uint)(c.S3 + 0x21DA);
                while(true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)c.S5;
                    c.A1 = (uint)(c.S5 + 0x1780);
                    c.RA = 0x801CEB88;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x2A;
                        goto L14;
                    }
                    c.A0 = 0x2A;
                    c.A1 = (uint)c.S0;
                    c.RA = 0x801CEB9C;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    // Each new record gets +0x30 = its number and this record's +0x14, plus byte
                    // +0x8A from the byte table at 0x80182198 + number.
                    c.V0 = memory.ReadU16(c.S1 + 0x14);
                    memory.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                    memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = (uint)(c.At + c.S2);
                    c.V0 = memory.ReadU8(c.At + 0x2198);
                    memory.WriteU8(c.S0 + 0x8A, (byte)c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x14);
                    // Halfword +0x02 is shifted by the entry at S3, which starts at 0x801821DA and
                    // steps 2 per record: subtracted when +0x14 is nonzero, added when it is zero.
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 0x02);
                        c.V1 = memory.ReadU16(c.S3);
                        c.V0 = (uint)(c.V0 - c.V1);
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.S0 + 0x02);
                        c.V1 = memory.ReadU16(c.S3);
                        c.V0 = (uint)(c.V0 + c.V1);
                    }
                    memory.WriteU16(c.S0 + 0x02, (ushort)c.V0);
                    // For number n: the halfword at 0x801821E8 + 2n is added to +0x06 (S4 runs 2,
                    // 4, ... with S2), the word at 0x801821A0 + 4n goes to +0x08, and the word at
                    // 0x801821BC + 4n to +0x0C. For n = 3 these are 0x801821EE, 0x801821AC and
                    // 0x801821C8, with the +0x02 step at 0x801821DE.
                    c.V0 = memory.ReadU16(c.S0 + 0x06);
                    c.At = 0x80180000;
                    c.At = (uint)(c.At + c.S4);
                    c.V1 = memory.ReadU16(c.At + 0x21E8);
                    c.S4 = (uint)(c.S4 + 0x2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V1 = c.S2 << 2;
                    memory.WriteU16(c.S0 + 0x06, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = (uint)(c.At + c.V1);
                    c.V0 = memory.ReadU32(c.At + 0x21A0);
                    memory.WriteU32(c.S0 + 0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = (uint)(c.At + c.V1);
                    c.V0 = memory.ReadU32(c.At + 0x21BC);
                    c.S2 = (uint)(c.S2 + 0x1);
                    memory.WriteU32(c.S0 + 0x0C, c.V0);
                    c.V0 = (uint)(((int)c.S2 < 6) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S3 = (uint)(c.S3 + 0x2);
                }
                c.S3 = (uint)(c.S3 + 0x2);
            L14:
                c.A0 = 0x62D;
                c.RA = 0x801CEC4C;
                TE1_PlaySfxPositional(c, m);
                c.A0 = (uint)c.S1;
                c.RA = 0x801CEC54;
                TE1_DestroyEntity(c, m);
            }
        // Shared exit for all labelled cases and for +0x2C values of 9 or more: it reloads RA and
        // S0–S5 from the slots the prologue filled and pops the 0x30-byte frame.
        L15:
            c.RA = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x30);
        }


        /// <summary>
        /// Decrements halfword +0x2E of the record in S1, as L11 in func_801CE75C does when its
        /// count is below 3, then performs the same restore as L15. S1 and the 0x30-byte frame must
        /// therefore be the ones func_801CE75C set up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CEABC(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = (uint)(c.V0 - 1);
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x30);
        }


        /// <summary>
        /// The restore from L15 of func_801CE75C on its own: RA and S0–S5 from the 0x30-byte frame,
        /// then SP += 0x30. It matches the L15 target 0x801CEC54 compared for in that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CEC54(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; 
            c.RA = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x30);  
        }
    }
}
