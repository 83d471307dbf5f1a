/*
 * Runs one update step for the record whose address comes in A0 and stays in S2. A state halfword
 * at +44 and a step counter at +46 drive it. An outer address table covers states below 0x17 and
 * leads to setup, to a second table for states 0x10 through 0x15, to a list-flagging branch, to a
 * staged branch, or straight to a shared tail. Setup fills two embedded records at +0xBC and
 * +0x178 and walks a linked node list whose head is kept at +124; later steps update, flag or
 * spawn entities from that list. The byte at +168 swaps roles, and the byte at +171 gates the
 * tail's position copies.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {

        /// <summary>
        /// Takes the record pointer in A0 and returns nothing in V0 that callers use. Each branch
        /// either falls into one of two shared tails (L16 or L39), or ends through L15/L38, which
        /// call 0x801C16F0 with the record and skip the tail. The two jump tables are read from
        /// guest memory on every call. A branch is taken only when the loaded word equals one of
        /// the listed target addresses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C97BC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 112-byte frame and saves RA and S0–S5 at SP+80..SP+104 for the restore at
            // L18. S2 takes A0 here and keeps the record pointer for the rest of the call, so
            // every +N offset below is relative to the record.
            c.SP = c.SP - 112u;
            a.WriteU32(c.SP + 88u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 104u, c.RA);
            a.WriteU32(c.SP + 100u, c.S5);
            a.WriteU32(c.SP + 96u, c.S4);
            a.WriteU32(c.SP + 92u, c.S3);
            a.WriteU32(c.SP + 84u, c.S1);
            a.WriteU32(c.SP + 80u, c.S0);
            // The 0x17 bound keeps the table index in 0..22. A state of 0x17 or more skips the
            // table and falls to the shared tail at L16.
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 9u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.V0 = (uint)(c.V1 < 0x17u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            } else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                // The entry address is 0x801C0000 + 4*state - 0x3914, that is 0x801BC6EC +
                // 4*state. For state 3 it is 0x801BC6F8.
                c.V0 = a.ReadU32(c.At - 0x3914u);
                uint jumpTarget = c.V0;
                if (jumpTarget <= 0x801C99A4u)
                {
                    if (jumpTarget == 0x801C9810u) goto L0;
                    if (jumpTarget == 0x801C99A4u) goto L1;
                } else
                {
                    if (jumpTarget == 0x801C9ADCu) goto L7;
                    if (jumpTarget == 0x801C9B24u) goto L8;
                    if (jumpTarget == 0x801C9D6Cu) goto L16;
                }
                // A loaded address that matches none of the listed targets is run through the
                // dispatcher, and the method returns right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
L0:             ;
                // Setup branch. TE5_InitializeEntity gets the address 0x80180800 in A0, and the
                // following calls build on the record it prepares.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x800u;
                c.RA = 0x801C9820u;
                TE5_InitializeEntity(c, m);
                // The arguments for the next TE5_CreateEntityFromEntity call (0x19, the record,
                // the record's +0xBC block) are loaded before the field stores. The stores in
                // between use only V0, so they leave these arguments intact.
                c.A0 = 0x19u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 0xBCu;
                c.V0 = 9u;
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.V0 = 0xA0u;
                a.WriteU16(c.S2 + 36u, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 0xAu;
                a.WriteU8(c.S2 + 71u, (byte)c.V0);
                // 0xFFFFFFF8 is truncated to the halfword 0xFFF8, which reads as -8 when signed.
                // The next store puts +8 at +18.
                c.V0 = 4294967288u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.RA = 0x801C9860u;
                TE5_CreateEntityFromEntity(c, m);
                c.A0 = 0x19u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 0x178u;
                // Offset 236 is 0xBC + 48 and offset 424 is 0x178 + 48. The first embedded record
                // gets 0 in its +48 field and the second gets 1 (0x10 and 0x11 in the L19 setup).
                a.WriteU16(c.S2 + 236u, (ushort)0);
                c.RA = 0x801C9874u;
                TE5_CreateEntityFromEntity(c, m);
                c.A0 = 4u;
                c.V0 = 1u;
                a.WriteU16(c.S2 + 424u, (ushort)c.V0);
                c.V0 = 0x80040000u;
                // Loads a routine address from 0x8003C6B4 (0x80040000 - 0x394C) and calls it with
                // A0 = 4 and A1 = 6.
                c.V0 = a.ReadU32(c.V0 - 0x394Cu);
                c.A1 = 6u;
                c.RA = 0x801C9894u;
                Dispatcher.Call(c, m, c.V0);
                // The low 16 bits of the result are sign-extended into A1. A value of -1 sends
                // control to L15, which ends the call without touching the list or the tail.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    goto L15;
                }
                // The shifts and adds compute index * 52: 2i, then 3i, then 12i, then 13i, then
                // 52i. The node address is 0x80086A9C + 52*i, so index 2 gives 0x80086B04.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6A9Cu;
                c.S0 = c.V0 + c.V1;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x15E0u;
                c.A2 = 0u;
                c.T1 = 0x12u;
                c.T0 = 0x202u;
                c.A3 = 0xA2u;
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = 0x800000u;
                // The index goes to +100 and the node address to +124. Later branches read +124 as
                // the head of the node list. Bit 0x800000 is also set in the word at +52.
                a.WriteU32(c.S2 + 100u, c.A1);
                a.WriteU32(c.S2 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S2 + 52u, c.V0);
                // Each pass stamps fixed halfwords at node offsets 26, 14 and 38, then copies
                // eight bytes from the table at 0x801815E0 to offsets 12, 13, 24, 25, 36, 37, 48
                // and 49. A0 advances eight bytes per node, so node k takes table bytes 8k through
                // 8k+7.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 26u, (ushort)c.T1);
                    a.WriteU16(c.S0 + 14u, (ushort)c.T0);
                    a.WriteU16(c.S0 + 38u, (ushort)c.A3);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    c.A2 = c.A2 + 1u;
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);
                    // A2 counts passes, so this loop always touches exactly six nodes. It follows
                    // the next pointer at offset 0 of each node and never tests that pointer for
                    // zero.
                    c.V0 = (uint)((int)c.A2 < 6 ? 1 : 0);
                    c.S0 = a.ReadU32(c.S0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                // This increment has no effect because A0 is overwritten on the next line.
                c.A0 = c.A0 + 1u;
                c.A0 = 0x180u;
                c.V1 = 0xFFFFFF80u;
                c.V0 = 0x100u;
                // The halfwords at +128..+132 and at +134..+138 both become 0x180, 0xFF80 (that
                // is, -0x80) and 0x100. These are the two three-halfword groups that L1 and L8 use
                // through +0x80 and +0x86.
                a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                a.WriteU16(c.S2 + 138u, (ushort)c.V0);
                c.V0 = 0x15u;
                a.WriteU16(c.S2 + 128u, (ushort)c.A0);
                a.WriteU16(c.S2 + 130u, (ushort)c.V1);
                a.WriteU16(c.S2 + 134u, (ushort)c.A0);
                a.WriteU16(c.S2 + 136u, (ushort)c.V1);
                // Setting +44 to 0x15 makes the next call take a different table entry, so setup
                // runs only once unless +44 is reset elsewhere.
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L16;
// Clears +171, so the L16 tail does its full work. When +168 is 0, the record at +0xBC and the
// group at +0x80 take the first role (S3, S0), and +0x178 and +0x86 take the second (S4, S1). When
// +168 is nonzero the two swap.
L1:             ;
                c.V0 = a.ReadU8(c.S2 + 168u);
                if (c.V0 != 0u)
                {
                    a.WriteU8(c.S2 + 171u, (byte)0);
                } else
                {
                    a.WriteU8(c.S2 + 171u, (byte)0);
                    c.S3 = c.S2 + 0xBCu;
                    c.S0 = c.S2 + 0x80u;
                    c.S4 = c.S2 + 0x178u;
                    c.S1 = c.S2 + 0x86u;
                    goto L2;
                }
                c.S3 = c.S2 + 0x178u;
                c.S0 = c.S2 + 0x86u;
                c.S4 = c.S2 + 0xBCu;
                c.S1 = c.S2 + 0x80u;
L2:             ;
                // Second table, indexed by state - 0x10. The unsigned compare against 6 admits
                // only states 0x10 through 0x15. Any other state skips straight to L6 with S5 left
                // as it was on entry.
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = c.V0 - 0x10u;
                c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                } else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 0x801C0000u;
                    c.At = c.At + c.V0;
                    // The entry address is 0x801C0000 + 4*(state - 0x10) - 0x38B4, that is
                    // 0x801BC74C + 4*(state - 0x10).
                    c.V0 = a.ReadU32(c.At - 0x38B4u);
                    jumpTarget = c.V0;
                    if (jumpTarget <= 0x801C9E68u)
                    {
                        if (jumpTarget <= 0x801C9A3Cu)
                        {
                            if (jumpTarget == 0x801C9A08u) goto L3;
                            if (jumpTarget == 0x801C9A3Cu) goto L4;
                        } else
                        {
                            if (jumpTarget == 0x801C9A6Cu) goto L5;
                            if (jumpTarget == 0x801C9A84u) goto L6;
                            if (jumpTarget == 0x801C9E68u) goto L19;
                        }
                    } else if (jumpTarget <= 0x801CA124u)
                    {
                        if (jumpTarget == 0x801C9FC8u) goto L20;
                        if (jumpTarget == 0x801CA124u) goto L27;
                    } else
                    {
                        if (jumpTarget == 0x801CA1CCu) goto L30;
                        if (jumpTarget == 0x801CA220u) goto L31;
                        if (jumpTarget == 0x801CA40Cu) goto L39;
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
// By the calling convention this code follows, the word at SP+16 is the fifth argument. Here it
// points to two halfwords on the stack, 10 and 16, built at SP+72 and SP+74. L4 passes 8 and 8 in
// the same slots instead.
L3:                 ;
                    c.A0 = c.S3;
                    c.A1 = c.S0;
                    c.A2 = c.S4;
                    c.A3 = c.S1;
                    c.V0 = 0xAu;
                    a.WriteU16(c.SP + 72u, (ushort)c.V0);
                    c.V0 = 0x10u;
                    a.WriteU16(c.SP + 74u, (ushort)c.V0);
                    c.V0 = c.SP + 72u;
                    a.WriteU32(c.SP + 16u, c.V0);
                    c.RA = 0x801C9A34u;
                    func_801C877C(c, m);
                    // A nonzero result from func_801C877C (or from func_801C8A98 in L5) is kept in
                    // S5 and later decides whether the roles are swapped.
                    c.S5 = c.V0;
                    goto L6;
L4:                 ;
                    c.A0 = c.S3;
                    c.A1 = c.S0;
                    c.A2 = c.S4;
                    c.A3 = c.S1;
                    c.V0 = 8u;
                    a.WriteU16(c.SP + 72u, (ushort)c.V0);
                    a.WriteU16(c.SP + 74u, (ushort)c.V0);
                    c.V0 = c.SP + 72u;
                    a.WriteU32(c.SP + 16u, c.V0);
                    c.RA = 0x801C9A64u;
                    func_801C877C(c, m);
                    c.S5 = c.V0;
                    goto L6;
// Same first four arguments as L3 and L4, but it calls func_801C8A98, which takes no stack
// argument.
L5:                 ;
                    c.A0 = c.S3;
                    c.A1 = c.S0;
                    c.A2 = c.S4;
                    c.A3 = c.S1;
                    c.RA = 0x801C9A80u;
                    func_801C8A98(c, m);
                    c.S5 = c.V0;
                }
L6:             ;
                c.A0 = c.S3;
                c.A1 = c.S2;
                c.A3 = a.ReadU32(c.S2 + 124u);
                // func_801C7FE4 gets the first-role record, the record itself, the first-role
                // group shifted by 4 bytes, and the list head from +124. Its V0 result becomes the
                // fourth argument of the routine at 0x801C81BC.
                c.A2 = c.S0 + 4u;
                c.RA = 0x801C9A98u;
                func_801C7FE4(c, m);
                c.A0 = c.S2;
                c.A1 = c.S4;
                c.A2 = c.S1;
                c.A3 = c.V0;
                c.RA = 0x801C9AACu;
                Dispatcher.Call(c, m, 0x801C81BCu);
                c.A0 = 3u;
                c.RA = 0x801C9AB4u;
                func_801C8EA0(c, m);
                // When S5 is nonzero, +174 is set to 1, +170 is cleared, and +168 is flipped with
                // XOR 1, so the two records and groups trade roles on the next call. When S5 is
                // zero, only +174 is cleared.
                if (c.S5 == 0u)
                {
                    c.V0 = 1u;
                } else
                {
                    c.V0 = 1u;
                    c.V1 = a.ReadU8(c.S2 + 168u);
                    a.WriteU8(c.S2 + 174u, (byte)c.V0);
                    a.WriteU8(c.S2 + 170u, (byte)0);
                    c.V1 = c.V1 ^ 1u;
                    a.WriteU8(c.S2 + 168u, (byte)c.V1);
                    goto L16;
                }
                a.WriteU8(c.S2 + 174u, (byte)0);
                goto L16;
L7:             ;
                // Two-step branch keyed on +46. At 0, L12 raises it to 1 and goes on to the tail.
                // At any nonzero value it sets +171 to 1 and clears +86, so the tail only copies
                // +20, and it marks the list.
                c.V0 = a.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto L12;
                }
                c.V0 = 1u;
                c.S0 = a.ReadU32(c.S2 + 124u);
                a.WriteU8(c.S2 + 171u, (byte)c.V0);
                if (c.S0 == 0u)
                {
                    a.WriteU16(c.S2 + 86u, (ushort)0);
                    goto L16;
                }
                a.WriteU16(c.S2 + 86u, (ushort)0);
                // ORs 8 into the halfword at +50 of every node until a zero next pointer. L14
                // later skips nodes that carry this bit.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
                goto L16;
L8:             ;
                // Assigns roles the same way as L1, but leaves +171 unchanged.
                c.V0 = a.ReadU8(c.S2 + 168u);
                if (c.V0 != 0u)
                {
                    c.S3 = c.S2 + 0x178u;
                } else
                {
                    c.S3 = c.S2 + 0x178u;
                    c.S3 = c.S2 + 0xBCu;
                    c.S0 = c.S2 + 0x80u;
                    c.S4 = c.S2 + 0x178u;
                    c.S1 = c.S2 + 0x86u;
                    goto L9;
                }
                c.S0 = c.S2 + 0x86u;
                c.S4 = c.S2 + 0xBCu;
                c.S1 = c.S2 + 0x80u;
L9:             ;
                // Dispatches on the counter at +46. Value 0 goes to L10. Value 1 waits on the byte
                // at S2-16. Value 2 goes to L11 and value 3 to L14. Any larger value goes only to
                // the tail, because the counter is read unsigned.
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.A0 = c.S0 + 2u;
                            goto L10;
                        }
                        c.A0 = c.S0 + 2u;
                        goto L16;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L11;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L16;
                    }
                    goto L14;
L10:                 ;
                    // Clears +171, then makes five TE5_StepTowards calls, each with an address in
                    // A0 and two values in A1 and A2. The addresses are the first group +2 and +4,
                    // and the second group +0, +2 and +4. For example, the first call gets the
                    // first group +2, -0x600 and 0x30.
                    c.A1 = 0xFFFFFA00u;
                    c.A2 = 0x30u;
                    a.WriteU8(c.S2 + 171u, (byte)0);
                    c.RA = 0x801C9BA8u;
                    TE5_StepTowards(c, m);
                    // S0 is moved up by 4 here. As a result, func_801C7FE4 below gets the same
                    // group+4 address that L6 passes.
                    c.S0 = c.S0 + 4u;
                    c.A0 = c.S0;
                    c.A1 = 0xFFFFFC00u;
                    c.A2 = 0x30u;
                    c.RA = 0x801C9BBCu;
                    TE5_StepTowards(c, m);
                    c.A0 = c.S1;
                    c.A1 = 0x400u;
                    c.A2 = 0x50u;
                    c.RA = 0x801C9BCCu;
                    TE5_StepTowards(c, m);
                    c.A0 = c.S1 + 2u;
                    c.A1 = 0xFFFFFD00u;
                    c.A2 = 0x38u;
                    c.RA = 0x801C9BDCu;
                    TE5_StepTowards(c, m);
                    c.A0 = c.S1 + 4u;
                    c.A1 = 0xFFFFFB00u;
                    c.A2 = 0x38u;
                    c.RA = 0x801C9BECu;
                    TE5_StepTowards(c, m);
                    c.A0 = c.S3;
                    c.A1 = c.S2;
                    c.A3 = a.ReadU32(c.S2 + 124u);
                    c.A2 = c.S0;
                    c.RA = 0x801C9C00u;
                    func_801C7FE4(c, m);
                    c.A0 = c.S2;
                    c.A1 = c.S4;
                    c.A2 = c.S1;
                    c.A3 = c.V0;
                    c.RA = 0x801C9C14u;
                    Dispatcher.Call(c, m, 0x801C81BCu);
                    c.A0 = 3u;
                    c.RA = 0x801C9C1Cu;
                    func_801C8EA0(c, m);
                    // Calls the routine whose address is stored at 0x8003C6B8 (0x80040000 -
                    // 0x3948). It gets the signed +2 value, the signed +6 value plus 0x18, an
                    // out-word at SP+24, and 0. Only bit 0 of the out-word is tested.
                    c.A2 = c.SP + 24u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                    c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                    c.V0 = 0x80040000u;
                    c.V0 = a.ReadU32(c.V0 - 0x3948u);
                    c.A1 = c.A1 + 0x18u;
                    c.RA = 0x801C9C40u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 24u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        goto L16;
                    }
                    c.V0 = 0x80040000u;
                    // When bit 0 is set, it calls the routine stored at 0x8003C6BC with A0 = 1 and
                    // then advances +46 through L12. Otherwise +46 stays the same and the probe
                    // repeats on the next call.
                    c.V0 = a.ReadU32(c.V0 - 0x3944u);
                    c.A0 = 1u;
                    c.RA = 0x801C9C68u;
                    Dispatcher.Call(c, m, c.V0);
                    goto L12;
                }
                // Step 1 reads the byte 16 bytes before the record. When that byte is nonzero, it
                // sets +172 to 1 and moves +46 from 1 to 2 through L13. When it is zero, it waits.
                c.V0 = a.ReadU8(c.S2 - 16u);
                if (c.V0 == 0u)
                {
                    c.V1 = 1u;
                    goto L16;
                }
                c.V1 = 1u;
                c.V0 = a.ReadU16(c.S2 + 46u);
                a.WriteU8(c.S2 + 172u, (byte)c.V1);
                goto L13;
L11:             ;
                // Step 2 clears +86 and asks TE5_AllocEntity for a slot, passing the range
                // 0x8007D308 to 0x8007EA88. A zero result skips the setup, but +46 still advances
                // to 3.
                a.WriteU16(c.S2 + 86u, (ushort)0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x2CF8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801C9CA0u;
                TE5_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                } else
                {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 0x801C9CB8u;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = 3u;
                    // The new entity's +48 is set to 3, and it copies the record's +36.
                    a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 36u);
                    a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                }
L12:             ;
                // L12 rereads +46 before incrementing, while L13 uses the value already in V0.
                // Either path stores the counter plus one, truncated to 16 bits.
                c.V0 = a.ReadU16(c.S2 + 46u);
L13:             ;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L16;
L14:             ;
                // Step 3 walks the list once. For each node without bit 8 in +50, it tries to
                // allocate an entity. If that succeeds, it builds the entity with
                // TE5_CreateEntityFromCurrentEntity and gives it the node's +8 and +10 as its +2
                // and +6, with +48 set to 1.
                c.S0 = a.ReadU32(c.S2 + 124u);
                if (c.S0 != 0u)
                {
                    c.S3 = 0x80080000u;
                    c.S3 = c.S3 - 0x2CF8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S3;
                        } else
                        {
                            c.A0 = c.S3;
                            c.A1 = c.S3 + 0x1780u;
                            c.RA = 0x801C9D14u;
                            TE5_AllocEntity(c, m);
                            c.S1 = c.V0;
                            if (c.S1 == 0u)
                            {
                                c.A0 = 2u;
                            } else
                            {
                                c.A0 = 2u;
                                c.A1 = c.S1;
                                c.RA = 0x801C9D28u;
                                TE5_CreateEntityFromCurrentEntity(c, m);
                                c.V0 = a.ReadU16(c.S0 + 8u);
                                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                                c.V1 = a.ReadU16(c.S0 + 10u);
                                c.V0 = 1u;
                                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                            }
                            c.V0 = 8u;
                            // Writes 8 to +50 of each node it handled, whether or not the
                            // allocation succeeded. This clears the node's other bits in that
                            // halfword and stops the node being handled again.
                            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
L15:             ;
                // L15 ends the call by passing the record to the routine at 0x801C16F0 and then
                // going to the L18 restore. It skips the L16 tail.
                c.A0 = c.S2;
                c.RA = 0x801C9D64u;
                Dispatcher.Call(c, m, 0x801C16F0u);
                goto L18;
            }
L16:         ;
            // Shared tail. Offsets 208, 396 and 1336 are +20 of the blocks at +0xBC, +0x178 and
            // +0x524, so the record's +20 halfword is copied into all three. When +171 is nonzero,
            // nothing more happens.
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V1 = a.ReadU16(c.S2 + 20u);
            c.A0 = a.ReadU16(c.S2 + 20u);
            c.A1 = a.ReadU8(c.S2 + 171u);
            a.WriteU16(c.S2 + 208u, (ushort)c.V0);
            a.WriteU16(c.S2 + 396u, (ushort)c.V1);
            if (c.A1 != 0u)
            {
                a.WriteU16(c.S2 + 1336u, (ushort)c.A0);
            } else
            {
                a.WriteU16(c.S2 + 1336u, (ushort)c.A0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 - 0x10u;
                // States 0x10 and 0x11 pass 0x360 as the third argument and every other state
                // passes 0x330. The other arguments are the record, 0x22 and the block at +0x234.
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A2 = 0x330u;
                } else
                {
                    c.A2 = 0x330u;
                    c.A2 = 0x360u;
                }
                c.A0 = c.S2;
                c.A1 = 0x22u;
                c.A3 = c.S2 + 0x234u;
                c.RA = 0x801C9DB8u;
                func_801C7C70(c, m);
                c.V1 = a.ReadU16(c.S2 + 2u);
                c.V0 = a.ReadU16(c.S2 + 20u);
                // S1 points at the block at +0x524, and 1318 is that block's +2. The value there
                // is the record's +2 plus 1 when +20 is 0, and minus 1 otherwise. For a +2 of 100
                // that gives 101 or 99. The first store is overwritten at L17.
                c.S1 = c.S2 + 0x524u;
                if (c.V0 == 0u)
                {
                    a.WriteU16(c.S2 + 1318u, (ushort)c.V1);
                } else
                {
                    a.WriteU16(c.S2 + 1318u, (ushort)c.V1);
                    c.V0 = c.V1 - 1u;
                    goto L17;
                }
                c.V0 = c.V1 + 1u;
L17:             ;
                a.WriteU16(c.S2 + 1318u, (ushort)c.V0);
                // The block's +6 becomes the record's +6 plus 6.
                c.V0 = a.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 + 6u;
                a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            }
L18:         ;
            // Restores RA and S0–S5 from the slots the prologue filled and releases the 112-byte
            // frame.
            c.RA = a.ReadU32(c.SP + 104u);
            c.S5 = a.ReadU32(c.SP + 100u);
            c.S4 = a.ReadU32(c.SP + 96u);
            c.S3 = a.ReadU32(c.SP + 92u);
            c.S2 = a.ReadU32(c.SP + 88u);
            c.S1 = a.ReadU32(c.SP + 84u);
            c.S0 = a.ReadU32(c.SP + 80u);
            c.SP = c.SP + 112u;
            return;
L19:         ;
            // Second setup path, reached from the second table. Like L0, it initializes the record
            // and creates entities in both embedded records, but it stores 0xD at +86, 4 at byte
            // +25 and 0xA3 at +36.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x800u;
            c.RA = 0x801C9E78u;
            TE5_InitializeEntity(c, m);
            c.A0 = 0x19u;
            c.A1 = c.S2;
            c.A2 = c.S2 + 0xBCu;
            c.V0 = 0xDu;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.V0 = 4u;
            a.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 0xA3u;
            a.WriteU16(c.S2 + 36u, (ushort)c.V0);
            c.RA = 0x801C9EA0u;
            TE5_CreateEntityFromEntity(c, m);
            c.A0 = 0x19u;
            c.A1 = c.S2;
            c.A2 = c.S2 + 0x178u;
            c.V0 = 0x10u;
            // The embedded records' +48 fields get 0x10 and 0x11 this time. The routine from
            // 0x8003C6B4 is then called with A0 = 4 and A1 = 4.
            a.WriteU16(c.S2 + 236u, (ushort)c.V0);
            c.RA = 0x801C9EB8u;
            TE5_CreateEntityFromEntity(c, m);
            c.A0 = 4u;
            c.V0 = 0x11u;
            a.WriteU16(c.S2 + 424u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x394Cu);
            c.A1 = 4u;
            c.RA = 0x801C9ED8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L38;
            }
            // Uses the same index * 52 computation as L0, so index 1 gives 0x80086AD0. The byte
            // table comes from 0x80181610, and -1 leads to L38.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6A9Cu;
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1610u;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 0x800000u;
            a.WriteU32(c.S2 + 100u, c.A1);
            a.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            // Unlike L0, this path tests the node address for zero first. Its loop then runs until
            // a zero next pointer rather than a fixed count.
            if (c.S0 == 0u)
            {
                a.WriteU32(c.S2 + 52u, c.V0);
            } else
            {
                a.WriteU32(c.S2 + 52u, c.V0);
                c.A2 = 0x12u;
                c.A1 = 0x202u;
                c.V1 = 8u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each node gets 0x12 at +26, 0x202 at +14 and 8 at +50, plus the same
                    // eight-byte layout as L0, but no store at +38.
                    a.WriteU16(c.S0 + 26u, (ushort)c.A2);
                    a.WriteU16(c.S0 + 14u, (ushort)c.A1);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0);
                    a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                c.A0 = c.A0 + 1u;
            }
            c.V0 = 0x40u;
            // Sets +128 to 0 and +130 to 0x40, then moves the state to 0x15 and finishes through
            // the L39 tail.
            a.WriteU16(c.S2 + 130u, (ushort)c.V0);
            c.V0 = 0x15u;
            a.WriteU16(c.S2 + 128u, (ushort)0);
            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L39;
L20:         ;
            // Roles as in L1, except that the second group is at +0x84 instead of +0x86: +0x80 and
            // +0x84 swap along with the records at +0xBC and +0x178.
            c.V0 = a.ReadU8(c.S2 + 168u);
            if (c.V0 != 0u)
            {
                c.S1 = c.S2 + 0x178u;
            } else
            {
                c.S1 = c.S2 + 0x178u;
                c.S1 = c.S2 + 0xBCu;
                c.S3 = c.S2 + 0x80u;
                c.S5 = c.S2 + 0x178u;
                c.S4 = c.S2 + 0x84u;
                goto L21;
            }
            c.S3 = c.S2 + 0x84u;
            c.S5 = c.S2 + 0xBCu;
            c.S4 = c.S2 + 0x80u;
L21:         ;
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 0x11u;
            // State 0x11 calls func_801C8900 with the stack pair 10 and 0x40, and state 0x10 (L22)
            // calls it with 8 and 0x20. State 0x12 (L23) calls func_801C8C50. Any other state goes
            // directly to L25 and leaves S0 as it was on entry.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x12 ? 1 : 0);
            } else
            {
                c.V0 = (uint)((int)c.V1 < 0x12 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x10u;
                } else
                {
                    c.V0 = 0x10u;
                    if (c.V1 == c.V0)
                    {
                        c.A1 = c.S3;
                        goto L22;
                    }
                    c.A1 = c.S3;
                    c.A0 = c.S2;
                    goto L25;
                }
                c.V0 = 0x12u;
                if (c.V1 == c.V0)
                {
                    c.A1 = c.S3;
                    goto L23;
                }
                c.A1 = c.S3;
                c.A0 = c.S2;
                goto L25;
            }
            c.A0 = c.S1;
            c.A1 = c.S3;
            c.A2 = c.S5;
            c.A3 = c.S4;
            c.V0 = 0xAu;
            a.WriteU16(c.SP + 64u, (ushort)c.V0);
            c.V0 = 0x40u;
            a.WriteU16(c.SP + 66u, (ushort)c.V0);
            c.V0 = c.SP + 64u;
            a.WriteU32(c.SP + 16u, c.V0);
            c.RA = 0x801CA060u;
            func_801C8900(c, m);
            c.S0 = c.V0;
            goto L24;
L22:         ;
            c.A0 = c.S1;
            c.A2 = c.S5;
            c.A3 = c.S4;
            c.V0 = 8u;
            a.WriteU16(c.SP + 64u, (ushort)c.V0);
            c.V0 = 0x20u;
            a.WriteU16(c.SP + 66u, (ushort)c.V0);
            c.V0 = c.SP + 64u;
            a.WriteU32(c.SP + 16u, c.V0);
            c.RA = 0x801CA090u;
            func_801C8900(c, m);
            c.S0 = c.V0;
            goto L24;
L23:         ;
            c.A0 = c.S1;
            c.A2 = c.S5;
            c.A3 = c.S4;
            c.RA = 0x801CA0A8u;
            func_801C8C50(c, m);
            c.S0 = c.V0;
L24:         ;
            // func_801C84B0 gets the record, the first-role block and group, and the list head.
            // Its result is passed as the fourth argument to func_801C837C, together with the
            // second-role pair.
            c.A0 = c.S2;
L25:         ;
            c.A1 = c.S1;
            c.A3 = a.ReadU32(c.S2 + 124u);
            c.A2 = c.S3;
            c.RA = 0x801CA0C0u;
            func_801C84B0(c, m);
            c.A0 = c.S2;
            c.A1 = c.S5;
            c.A2 = c.S4;
            c.A3 = c.V0;
            c.RA = 0x801CA0D4u;
            func_801C837C(c, m);
            c.A0 = 2u;
            c.RA = 0x801CA0DCu;
            func_801C8EA0(c, m);
            // A nonzero result from the state routine sets +174, clears +170 and flips +168, as in
            // L6.
            if (c.S0 == 0u)
            {
                c.V0 = 1u;
            } else
            {
                c.V0 = 1u;
                c.V1 = a.ReadU8(c.S2 + 168u);
                a.WriteU8(c.S2 + 174u, (byte)c.V0);
                a.WriteU8(c.S2 + 170u, (byte)0);
                c.V1 = c.V1 ^ 1u;
                a.WriteU8(c.S2 + 168u, (byte)c.V1);
                goto L26;
            }
            a.WriteU8(c.S2 + 174u, (byte)0);
L26:         ;
            // Stores the signed halfword at +128 halved toward zero into +30. The sign bit is
            // added before the arithmetic shift, so -5 becomes (-5 + 1) >> 1 = -2 and 7 becomes 3.
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S2 + 30u, (ushort)c.V1);
            goto L39;
L27:         ;
            // Clears +171 and assigns roles as in L20. In state 0x15 both role pairs go through
            // func_801C837C. In every other state they go through func_801C84B0. Either way, the
            // second call takes the first call's result, and func_801C8EA0 then gets 2.
            c.V0 = a.ReadU8(c.S2 + 168u);
            if (c.V0 != 0u)
            {
                a.WriteU8(c.S2 + 171u, (byte)0);
            } else
            {
                a.WriteU8(c.S2 + 171u, (byte)0);
                c.S1 = c.S2 + 0xBCu;
                c.S3 = c.S2 + 0x80u;
                c.S5 = c.S2 + 0x178u;
                c.S4 = c.S2 + 0x84u;
                goto L28;
            }
            c.S1 = c.S2 + 0x178u;
            c.S3 = c.S2 + 0x84u;
            c.S5 = c.S2 + 0xBCu;
            c.S4 = c.S2 + 0x80u;
L28:         ;
            c.V0 = 0x15u;
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.S0 = a.ReadU32(c.S2 + 124u);
            if (c.V1 != c.V0)
            {
                c.A0 = c.S2;
            } else
            {
                c.A0 = c.S2;
                c.A1 = c.S1;
                c.A2 = c.S3;
                c.A3 = c.S0;
                c.RA = 0x801CA17Cu;
                func_801C837C(c, m);
                c.A0 = c.S2;
                c.A1 = c.S5;
                c.A2 = c.S4;
                c.A3 = c.V0;
                c.RA = 0x801CA190u;
                func_801C837C(c, m);
                goto L29;
            }
            c.A1 = c.S1;
            c.A2 = c.S3;
            c.A3 = c.S0;
            c.RA = 0x801CA1A8u;
            func_801C84B0(c, m);
            c.A0 = c.S2;
            c.A1 = c.S5;
            c.A2 = c.S4;
            c.A3 = c.V0;
            c.RA = 0x801CA1BCu;
            func_801C84B0(c, m);
L29:         ;
            c.A0 = 2u;
            c.RA = 0x801CA1C4u;
            func_801C8EA0(c, m);
            goto L39;
L30:         ;
            // Same as L7: +46 goes from 0 to 1, and a nonzero +46 sets +171, clears +86 and ORs 8
            // into each node's +50.
            c.V0 = a.ReadU16(c.S2 + 46u);
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
            } else
            {
                c.V0 = 1u;
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                goto L36;
            }
            c.S0 = a.ReadU32(c.S2 + 124u);
            a.WriteU8(c.S2 + 171u, (byte)c.V0);
            if (c.S0 == 0u)
            {
                a.WriteU16(c.S2 + 86u, (ushort)0);
                goto L39;
            }
            a.WriteU16(c.S2 + 86u, (ushort)0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 | 8u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto L39;
L31:         ;
            // Counter dispatch as in L8. Value 0 goes to L32. Value 1 waits on the byte 580 bytes
            // before the record. Value 2 goes to L34 and value 3 to L37. Larger values go only to
            // the tail.
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.S1 = c.S2 + 0xBCu;
                        goto L32;
                    }
                    c.S1 = c.S2 + 0xBCu;
                    goto L39;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L34;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L39;
                }
                goto L37;
L32:             ;
                // Runs twice. The first pass uses the block at +0xBC and the group at +0x80, and
                // the second uses +0x178 and +0x84. Each pass calls func_801C84B0 when the block's
                // signed halfword at +128 is nonzero, and func_801C837C otherwise. S0 carries the
                // list head into the first call and each result into the next.
                c.S3 = c.S2 + 0x80u;
                c.S0 = a.ReadU32(c.S2 + 124u);
                c.S4 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S2;
                    } else
                    {
                        c.A0 = c.S2;
                        c.A1 = c.S1;
                        c.A2 = c.S3;
                        c.A3 = c.S0;
                        c.RA = 0x801CA290u;
                        func_801C84B0(c, m);
                        c.S0 = c.V0;
                        goto L33;
                    }
                    c.A1 = c.S1;
                    c.A2 = c.S3;
                    c.A3 = c.S0;
                    c.RA = 0x801CA2A8u;
                    func_801C837C(c, m);
                    c.S0 = c.V0;
L33:             ;
                    c.S1 = c.S2 + 0x178u;
                    c.S4 = c.S4 + 1u;
                    c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S3 = c.S2 + 0x84u;
                }
                c.S3 = c.S2 + 0x84u;
                c.A0 = 2u;
                c.RA = 0x801CA2C8u;
                func_801C8EA0(c, m);
                // Runs the same position probe as L10. When bit 0 is set, it writes 1 to the byte
                // 393 bytes before the record and advances +46 through L35.
                c.A2 = c.SP + 24u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 0x3948u);
                c.A1 = c.A1 + 0x18u;
                c.RA = 0x801CA2ECu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 24u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = 1u;
                    goto L39;
                }
                c.V1 = 1u;
                c.V0 = a.ReadU16(c.S2 + 46u);
                a.WriteU8(c.S2 - 393u, (byte)c.V1);
                goto L35;
            }
            // Step 1 of this branch waits until the byte at S2-580 becomes nonzero, then sets +172
            // and advances +46.
            c.V0 = a.ReadU8(c.S2 - 580u);
            if (c.V0 == 0u)
            {
                c.V1 = 1u;
                goto L39;
            }
            c.V1 = 1u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU8(c.S2 + 172u, (byte)c.V1);
            goto L35;
L34:         ;
            // Spawns one entity, as in L11, then sets +171 to 1 before advancing +46 to 3. That
            // flag makes the L39 tail skip the position copies.
            a.WriteU16(c.S2 + 86u, (ushort)0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x2CF8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801CA33Cu;
            TE5_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 2u;
            } else
            {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801CA354u;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = 3u;
                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 36u);
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 1u;
            a.WriteU8(c.S2 + 171u, (byte)c.V1);
L35:         ;
            c.V0 = c.V0 + 1u;
L36:         ;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L39;
L37:         ;
            // Same list pass as L14: unmarked nodes spawn an entity each and are then marked with
            // 8 at +50. The call then ends at L38 without the tail.
            c.S0 = a.ReadU32(c.S2 + 124u);
            if (c.S0 != 0u)
            {
                c.S3 = 0x80080000u;
                c.S3 = c.S3 - 0x2CF8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S3;
                    } else
                    {
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 0x1780u;
                        c.RA = 0x801CA3B4u;
                        TE5_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0u)
                        {
                            c.A0 = 2u;
                        } else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S1;
                            c.RA = 0x801CA3C8u;
                            TE5_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = a.ReadU16(c.S0 + 8u);
                            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                            c.V1 = a.ReadU16(c.S0 + 10u);
                            c.V0 = 1u;
                            a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                            a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                        }
                        c.V0 = 8u;
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
L38:         ;
            // Passes the record to the routine at 0x801C16F0 and skips the L39 tail.
            c.A0 = c.S2;
            c.RA = 0x801CA404u;
            Dispatcher.Call(c, m, 0x801C16F0u);
            goto L40;
L39:         ;
            // Tail for the second-table branches. Offsets 208, 396 and 960 are +20 of the blocks
            // at +0xBC, +0x178 and +0x3AC, and each gets the record's +20.
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V1 = a.ReadU16(c.S2 + 20u);
            c.A0 = a.ReadU16(c.S2 + 20u);
            c.A1 = a.ReadU8(c.S2 + 171u);
            a.WriteU16(c.S2 + 208u, (ushort)c.V0);
            a.WriteU16(c.S2 + 396u, (ushort)c.V1);
            if (c.A1 != 0u)
            {
                a.WriteU16(c.S2 + 960u, (ushort)c.A0);
            } else
            {
                a.WriteU16(c.S2 + 960u, (ushort)c.A0);
                // When +171 is clear, the record's +2 and +6 go to the halfwords 750 and 746 bytes
                // before the record. The record's +2 also goes to +942, and its +6 minus 0xD goes
                // to +946. A +6 of 0x50, for example, gives 0x43.
                c.V1 = a.ReadU16(c.S2 + 2u);
                c.A0 = a.ReadU16(c.S2 + 6u);
                c.V0 = a.ReadU16(c.S2 + 6u);
                c.A1 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 0xDu;
                a.WriteU16(c.S2 - 750u, (ushort)c.V1);
                a.WriteU16(c.S2 - 746u, (ushort)c.A0);
                a.WriteU16(c.S2 + 942u, (ushort)c.A1);
                a.WriteU16(c.S2 + 946u, (ushort)c.V0);
            }
L40:         ;
            c.RA = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
    }
}
