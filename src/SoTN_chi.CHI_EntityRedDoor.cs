/*
 * Updates one entity per call. A0 holds the entity record, and the record's halfword at offset 44
 * is the step. For steps 0 to 5 a table word is read and switched on: setup and node fill, a gated
 * wait, a ramp of offset 132 by 32 per call, two cases that write shared global words, and a ramp
 * back to 3072 that resets the step to 1. Unless a case sets finished, a shared tail walks the
 * 52-byte node list chosen by offset 100, reshapes the nodes whose offset 50 lacks bit 0x8 using
 * rcos and rsin, and then writes four halfwords through globals. Bit 0x100 of offset 48 mirrors
 * most branches.
 */
namespace Recompiled
{
    public static partial class SoTN_chi
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so each call runs in
        /// its own .NET frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CHI_EntityRedDoor(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Every memory access in this method goes through this cast. An IMemory that is not a
            // PSMemory throws InvalidCastException before any state changes. Callees still receive
            // the original m.
            var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Set when setup destroys the entity, or when the global-count case finds 4 or more.
            // In both cases the step write-back and the whole shared tail are skipped, and only
            // the register restore at the end runs.
            bool finished = false;

            // Opens the 64-byte frame. Slots 24 to 60 keep the caller's S0 to S7, FP and RA, and
            // slot 16 later holds the T1 flag across the rcos and rsin calls. The restore at the
            // end must read the same slots.
            c.SP -= unchecked((uint)(64));
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(28)))), c.S1);
            // S1 keeps the entity record pointer for the rest of the method, because A0 is reused
            // as an argument register. Every S1 + offset access below is a field of that record.
            c.S1 = c.A0;
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(60)))), c.RA);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(56)))), c.FP);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(52)))), c.S7);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(48)))), c.S6);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(44)))), c.S5);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(40)))), c.S4);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(36)))), c.S3);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(32)))), c.S2);
            ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(24)))), c.S0);
            // The step is read unsigned, so the signed compare below is false only for 6 through
            // 65535. Those steps skip the switch and enter the tail with V1 still holding the
            // step.
            c.V1 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))));
            // Only steps 0 to 5 go through the switch. A larger step falls straight to the tail,
            // where its value still decides the step-1 check.
            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V1)) < unchecked((int)(unchecked((uint)(6)))) ? 1 : 0)));
            if (c.V0 == unchecked((uint)(0)))
            {
                c.V0 = (uint)(unchecked((uint)(c.V1) << 2));
            }
            else
            {
                // A case that sets this leaves the new step in V0, and it is written to offset 44
                // after the switch. Cases that leave it false keep the step unchanged, except
                // setup's near-player path, which writes 4 itself.
                bool advance = false;
                c.V0 = (uint)(unchecked((uint)(c.V1) << 2));
                c.At = (uint)(unchecked((uint)(2149187584)));
                c.At = (uint)((c.At + c.V0));
                // The table word for this step sits 4 * step bytes past a fixed address, so step 3
                // reads 12 bytes further than step 0. The switch compares this word, not the step,
                // so which case a step runs depends on the table contents.
                c.V0 = ram.ReadU32(unchecked((uint)(c.At + unchecked((uint)(-20076)))));
                // Each case ends with a break. After the switch, advance decides whether V0 is
                // written back as the step, and finished decides whether anything after the switch
                // runs.
                switch (c.V0)
                {
                    // Setup case. It initializes the record, shifts offsets 6 and 2 by direction,
                    // takes a node-list index and fills every node from a byte table. It then
                    // either waits for the player or jumps straight to step 4.
                    case 2149189296u:
                        c.A0 = (uint)(unchecked((uint)(2149056512)));
                        c.A0 = (uint)((c.A0 + unchecked((uint)(unchecked((int)unchecked((uint)(1636)))))));
                        c.RA = (uint)(unchecked((uint)(2149189312)));
                        // RA is loaded before each call so the callee finds a return address in
                        // it, as the register convention expects. Here A0 points at a fixed block
                        // passed to InitializeEntity_chi.
                        InitializeEntity_chi(c, m);
                        c.V0 = (uint)(unchecked((uint)(7)));
                        // Offset 86 starts at 1. The tail reads it to choose halfwords 0 to 3 of
                        // its table row (nonzero) or 4 to 7 (zero). The near-player branch below
                        // resets it to 0.
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(84)))), (ushort)(c.V0));
                        c.V0 = (uint)(unchecked((uint)(1)));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(86)))), (ushort)(c.V0));
                        c.V0 = (uint)(unchecked((uint)(2147942400)));
                        // A global halfword at 2147942400 + 13308, less 32, goes to offset 36.
                        // Each node's offset 38 later receives the same global minus 32.
                        c.V0 = ram.ReadU16(unchecked((uint)(c.V0 + unchecked((uint)(13308)))));
                        c.V1 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(20)))), (ushort)(unchecked((uint)(0))));
                        c.V0 = (uint)(unchecked((int)(c.V0)) - unchecked((int)unchecked((uint)(32))));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(36)))), (ushort)(c.V0));
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(6)))));
                        // This is the direction test used throughout: V1 keeps only bit 0x100 of
                        // offset 48, which was read before offset 20 was cleared.
                        c.V1 = (uint)(unchecked((uint)(unchecked((int)(c.V1)) & unchecked((int)unchecked((uint)(256))))));
                        // Offset 6 is raised by 31 on both branches, and the node coordinates
                        // below are computed from this raised value.
                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(31))));
                        if (c.V1 == unchecked((uint)(0)))
                        {
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(6)))), (ushort)(c.V0));
                            c.V0 = (uint)(unchecked((uint)(4)));
                        }
                        else
                        {
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(6)))), (ushort)(c.V0));
                            // 4294967292 stored as a halfword is 0xFFFC. The 16-bit add below
                            // makes it act as -4, while the clear-bit branch stores +4.
                            c.V0 = (uint)(unchecked((uint)(4294967292)));
                        }
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(134)))), (ushort)(c.V0));
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(2)))));
                        c.V1 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(134)))));
                        c.A0 = (uint)(unchecked((uint)(4)));
                        // Offset 2 gains offset 134 in 16 bits. With offset 2 at 100 and 0xFFFC
                        // (65532) at 134, the sum 65632 is stored as 96, the same as subtracting
                        // 4. With +4 the result is 104.
                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)(c.V1)));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(2)))), (ushort)(c.V0));
                        c.V0 = (uint)(unchecked((uint)(2147745792)));
                        // This calls whatever address the word at 2147745792 - 14408 holds, with
                        // A0 = 4 and A1 = 3. Its V0 result becomes the node-list index at offset
                        // 100.
                        c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14408)))));
                        c.A1 = (uint)(unchecked((uint)(3)));
                        c.RA = (uint)(unchecked((uint)(2149189428)));
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Sign-extends the low 16 bits of the result. 0xFFFF becomes 0xFFFFFFFF
                        // and equals V1, which sends the entity to DestroyEntity_chi, while 0x0005
                        // stays 5.
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 16)));
                        c.V1 = (uint)(unchecked((uint)(4294967295)));
                        // Any result other than -1 is stored as the index and the node fill
                        // continues.
                        if (c.V0 != c.V1)
                        {
                            ram.WriteU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))), c.V0);
                        }
                        else
                        {
                            // On -1 the sign-extended value is still stored at offset 100 before
                            // the entity is destroyed. finished then skips the step write-back and
                            // the tail, and this break leaves the switch.
                            ram.WriteU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))), c.V0);
                            c.A0 = c.S1;
                            c.RA = (uint)(unchecked((uint)(2149189456)));
                            DestroyEntity_chi(c, m);
                            finished = true;
                            break;
                        }
                        // T0 walks a byte table at 2149056512 + 3596, eight bytes per node in list
                        // order.
                        c.T0 = (uint)(unchecked((uint)(2149056512)));
                        c.T0 = (uint)((c.T0 + unchecked((uint)(3596))));
                        // S2 numbers the nodes from 0 and drives the per-index tests inside the
                        // loop.
                        c.S2 = (uint)(unchecked((uint)(0)));
                        c.V1 = ram.ReadU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))));
                        c.A0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(6)))));
                        // Index times 52 is built from shifts and adds: v << 1 = 2v, + v = 3v, <<
                        // 2 = 12v, + v = 13v, << 2 = 52v. Index 2 gives 104, so the first node is
                        // 104 bytes past 2148007936 + 28652. Every list walk in this method uses
                        // this same sequence.
                        c.V0 = (uint)(unchecked((uint)(c.V1) << 1));
                        c.V0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 2));
                        c.V0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 2));
                        c.V1 = (uint)(unchecked((uint)(2148007936)));
                        c.V1 = (uint)((c.V1 + unchecked((uint)(unchecked((int)unchecked((uint)(28652)))))));
                        c.S0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                        // A3 undoes the +31 just applied to offset 6, and A2 (set before the loop)
                        // adds another 31. With offset 6 at 100 before setup, it is stored as 131,
                        // A3 is 100 and A2 is 162, so each node spans 62 between offsets 10/22 and
                        // 34/46.
                        c.A3 = (uint)(unchecked((uint)(c.A0 - unchecked((uint)(31)))));
                        // Bit 0x800000 is set in the word at offset 52 on both branches, whether
                        // or not a node list exists.
                        c.V0 = ram.ReadU32(unchecked((uint)(c.S1 + unchecked((uint)(52)))));
                        c.V1 = (uint)(unchecked((uint)(8388608)));
                        c.V0 = (uint)((c.V0) | (c.V1));
                        // A zero start address skips the fill. Otherwise the loop follows each
                        // node's first word as the next node and stops when that word is 0, so the
                        // list must end in a zero link.
                        if (c.S0 == unchecked((uint)(0)))
                        {
                            ram.WriteU32(unchecked((uint)(c.S1 + unchecked((uint)(52)))), c.V0);
                        }
                        else
                        {
                            ram.WriteU32(unchecked((uint)(c.S1 + unchecked((uint)(52)))), c.V0);
                            c.A2 = (uint)(unchecked((uint)(c.A0 + unchecked((uint)(31)))));
                            // 127 goes into twelve byte fields of every node. A0 starts at T0 + 7,
                            // so A0 - 6 through A0 address table bytes 1 to 7 of the current
                            // entry.
                            c.A1 = (uint)(unchecked((uint)(127)));
                            c.A0 = (uint)(unchecked((uint)(c.T0 + unchecked((uint)(7)))));
                            // Each pass first calls Interrupts.Poll, as every loop in this method
                            // does, and then fills one node.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // Table bytes 0 to 7 land at node offsets 12, 24, 36, 48, 13, 25,
                                // 37 and 49. The first four go to fields 12 bytes apart, and the
                                // next four to the byte after each.
                                c.V0 = ram.ReadU8(unchecked(c.T0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(12)))), (byte)(c.V0));
                                c.V0 = ram.ReadU8(unchecked((uint)(c.A0 - unchecked((uint)(6)))));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(24)))), (byte)(c.V0));
                                c.V0 = ram.ReadU8(unchecked((uint)(c.A0 - unchecked((uint)(5)))));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(36)))), (byte)(c.V0));
                                c.V0 = ram.ReadU8(unchecked((uint)(c.A0 - unchecked((uint)(4)))));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(48)))), (byte)(c.V0));
                                c.V0 = ram.ReadU8(unchecked((uint)(c.A0 - unchecked((uint)(3)))));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(13)))), (byte)(c.V0));
                                c.V0 = ram.ReadU8(unchecked((uint)(c.A0 - unchecked((uint)(2)))));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(25)))), (byte)(c.V0));
                                c.V0 = ram.ReadU8(unchecked((uint)(c.A0 - unchecked((uint)(1)))));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(37)))), (byte)(c.V0));
                                c.V1 = ram.ReadU8(unchecked(c.A0));
                                c.V0 = (uint)(unchecked((uint)(31)));
                                // These are fixed values for every node: 31 at offset 26 and 408
                                // at offset 14.
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(26)))), (ushort)(c.V0));
                                c.V0 = (uint)(unchecked((uint)(408)));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(14)))), (ushort)(c.V0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(49)))), (byte)(c.V1));
                                c.V0 = (uint)(unchecked((uint)(2147942400)));
                                c.V0 = ram.ReadU16(unchecked((uint)(c.V0 + unchecked((uint)(13308)))));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(22)))), (ushort)(c.A3));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(10)))), (ushort)(c.A3));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(46)))), (ushort)(c.A2));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(34)))), (ushort)(c.A2));
                                // Both arms store the same values: the global halfword minus 32 at
                                // offset 38, A3 at 10 and 22, and A2 at 34 and 46. Only the S2
                                // test differs.
                                c.V0 = (uint)(unchecked((uint)(c.V0 - unchecked((uint)(32)))));
                                if (c.S2 != unchecked((uint)(0)))
                                {
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(38)))), (ushort)(c.V0));
                                }
                                else
                                {
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(38)))), (ushort)(c.V0));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(22)))), (ushort)(c.A3));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(10)))), (ushort)(c.A3));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(46)))), (ushort)(c.A2));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(34)))), (ushort)(c.A2));
                                }
                                // Offset 50 is reset to 6 for every node, which clears bit 0x8.
                                // The index tests below may set it again, and the tail skips nodes
                                // that have it.
                                c.V0 = (uint)(unchecked((uint)(6)));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                c.V0 = (uint)(unchecked((uint)(2)));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(5)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(6)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(4)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(17)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(18)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(16)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(29)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(30)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(28)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(41)))), (byte)(c.A1));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(42)))), (byte)(c.A1));
                                // For the third node (S2 == 2), bit 0x8 is set only when the
                                // direction bit is clear.
                                if (c.S2 != c.V0)
                                {
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(40)))), (byte)(c.A1));
                                }
                                else
                                {
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(40)))), (byte)(c.A1));
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                                    c.V0 = (uint)((c.V0) & unchecked((uint)(256)));
                                    if (c.V0 != unchecked((uint)(0)))
                                    {
                                        c.V0 = (uint)(unchecked((uint)(1)));
                                    }
                                    else
                                    {
                                        c.V0 = (uint)(unchecked((uint)(1)));
                                        c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                        c.V0 = (uint)((c.V0) | unchecked((uint)(8)));
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                    }
                                }
                                // For the second node (S2 == 1), bit 0x8 is set only when the
                                // direction bit is set. So in each direction one of the second and
                                // third nodes starts out skipped. A0 moves 8 bytes on both arms to
                                // stay level with T0.
                                c.V0 = (uint)(unchecked((uint)(1)));
                                if (c.S2 != c.V0)
                                {
                                    c.A0 = (uint)(unchecked((uint)(c.A0 + unchecked((uint)(8)))));
                                }
                                else
                                {
                                    c.A0 = (uint)(unchecked((uint)(c.A0 + unchecked((uint)(8)))));
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                                    c.V0 = (uint)((c.V0) & unchecked((uint)(256)));
                                    if (c.V0 != unchecked((uint)(0)))
                                    {
                                        c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                        c.V0 = (uint)((c.V0) | unchecked((uint)(8)));
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                    }
                                }
                                // S2 now counts the node just filled. The next node comes from
                                // this node's first word, and a zero link ends the fill.
                                c.S2 = (uint)(unchecked((uint)(c.S2 + unchecked((uint)(1)))));
                                c.S0 = ram.ReadU32(unchecked(c.S0));
                                if (c.S0 == unchecked((uint)(0)))
                                    break;
                                c.T0 = (uint)(unchecked((uint)(c.T0 + unchecked((uint)(8)))));
                            }
                            c.T0 = (uint)(unchecked((uint)(c.T0 + unchecked((uint)(8)))));
                        }
                        // A0 takes the record pointer again for EntityIsNearPlayer_chi, whose V0
                        // result picks between waiting and jumping to step 4.
                        c.A0 = c.S1;
                        c.RA = (uint)(unchecked((uint)(2149189888)));
                        // A zero result leaves offset 132 at 3072, sets bit 0x8 on the first nodes
                        // and leaves the switch. This path writes no step, so offset 44 changes
                        // only if a callee changed it.
                        EntityIsNearPlayer_chi(c, m);
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.V0 = (uint)(unchecked((uint)(3072)));
                            c.V1 = ram.ReadU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))));
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            c.V0 = (uint)(unchecked((uint)(c.V1) << 1));
                            c.V0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                            c.V0 = (uint)(unchecked((uint)(c.V0) << 2));
                            c.V0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                            c.V0 = (uint)(unchecked((uint)(c.V0) << 2));
                            c.V1 = (uint)(unchecked((uint)(2148007936)));
                            c.V1 = (uint)((c.V1 + unchecked((uint)(unchecked((int)unchecked((uint)(28652)))))));
                            c.S0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                            if (c.S0 == unchecked((uint)(0)))
                            {
                                c.S2 = (uint)(unchecked((uint)(0)));
                            }
                            else
                            {
                                c.S2 = (uint)(unchecked((uint)(0)));
                                c.V1 = (uint)(unchecked((uint)(3)));
                                // Marks at most three nodes. S2 is incremented before the test, so
                                // the third write breaks out, and a shorter list ends at its zero
                                // link first.
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                    c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                                    c.V0 = (uint)((c.V0) | unchecked((uint)(unchecked((int)unchecked((uint)(8))))));
                                    if (c.S2 == c.V1)
                                    {
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                        break;
                                    }
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                    c.S0 = ram.ReadU32(unchecked(c.S0));
                                } while (c.S0 != unchecked((uint)(0)));
                            }
                            break;
                        }
                        // The player is near. The 3072 loaded into V0 is replaced by the offset-48
                        // read straight away.
                        c.V0 = (uint)(unchecked((uint)(3072)));
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        // Both blocks call the routine whose address is in the word at 2147745792
                        // - 14248, with A0 = 1602, A1 = 96, and A2 = -6 here or 6 below. After
                        // this call V0 is reloaded from the direction bit, so the second block is
                        // entered only if that reload sees the bit set.
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.A0 = (uint)(unchecked((uint)(1602)));
                            c.A1 = (uint)(unchecked((uint)(96)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14248)))));
                            c.A2 = (uint)(unchecked((uint)(4294967290)));
                            c.RA = (uint)(unchecked((uint)(2149189940)));
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                            c.V1 = (uint)(unchecked((uint)(4096)));
                            c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                            // With the bit clear, offset 132 becomes 4096. The set-bit block below
                            // stores 2048 instead.
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V1));
                        }
                        if (c.V0 != unchecked((uint)(0)))
                        {
                            c.A0 = (uint)(unchecked((uint)(1602)));
                            c.A1 = (uint)(unchecked((uint)(96)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14248)))));
                            c.A2 = (uint)(unchecked((uint)(6)));
                            c.RA = (uint)(unchecked((uint)(2149189988)));
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = (uint)(unchecked((uint)(2048)));
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                        }
                        // The step is set to 4 directly rather than through advance, and the read
                        // after the switch picks it up, so the tail already runs with step 4 on
                        // this call. Offset 86 goes to 0, the global words at 13284 and 12020 go
                        // to 0, and the one at 12028 goes to 24.
                        c.V0 = (uint)(unchecked((uint)(4)));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))), (ushort)(c.V0));
                        c.V0 = (uint)(unchecked((uint)(24)));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(86)))), (ushort)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(13284)))), (uint)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12020)))), (uint)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12028)))), c.V0);
                        break;
                    // Wait case. Nothing changes until the side check, the global gate and the
                    // distance check all pass. Then nodes are re-shown, offset 86 and two globals
                    // are reset, and the step advances by one.
                    case 2149190140u:
                    {
                        bool flagSet = false;
                        c.S0 = (uint)(unchecked((uint)(2147942400)));
                        // S0 holds a global halfword at 13292. When it equals the side that
                        // GetSideToPlayer_chi returns in V0, the case breaks at once with the step
                        // unchanged.
                        c.S0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(13292)))));
                        c.RA = (uint)(unchecked((uint)(2149190156)));
                        GetSideToPlayer_chi(c, m);
                        if (c.S0 == c.V0)
                        {
                            c.V0 = (uint)(unchecked((uint)(25)));
                            break;
                        }
                        c.V0 = (uint)(unchecked((uint)(25)));
                        c.V1 = (uint)(unchecked((uint)(2147942400)));
                        // This gates on the global halfword at 13316, held in V1. The case goes on
                        // when that halfword is 1, or when it is 25 and the word at 2147745792 -
                        // 13920 is nonzero. For 25 with that word at 0, flagSet stays false and 25
                        // != 1, so the case breaks. For 1, the break test fails because V0 is 1 on
                        // both arms.
                        c.V1 = ram.ReadU16(unchecked((uint)(c.V1 + unchecked((uint)(13316)))));
                        if (c.V1 != c.V0)
                        {
                            c.V0 = (uint)(unchecked((uint)(1)));
                        }
                        else
                        {
                            c.V0 = (uint)(unchecked((uint)(1)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-13920)))));
                            flagSet = c.V0 != unchecked((uint)(0));
                            c.V0 = (uint)(unchecked((uint)(1)));
                        }
                        if (!flagSet && c.V1 != c.V0)
                            break;
                        c.A0 = c.S1;
                        c.RA = (uint)(unchecked((uint)(2149190220)));
                        // A zero result from EntityIsNearPlayer_chi also breaks without advancing.
                        EntityIsNearPlayer_chi(c, m);
                        if (c.V0 == unchecked((uint)(0)))
                            break;
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        // This is the same pair as in setup: one call through the word at
                        // 2147745792 - 14248 with A0 = 1602 and A1 = 96. A2 is -6 when the
                        // direction bit is clear and 6 when it is set. The bit is reloaded after
                        // the first call, so the second runs only if that reload sees it set.
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.A0 = (uint)(unchecked((uint)(1602)));
                            c.A1 = (uint)(unchecked((uint)(96)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14248)))));
                            c.A2 = (uint)(unchecked((uint)(4294967290)));
                            c.RA = (uint)(unchecked((uint)(2149190272)));
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                            c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                            c.A0 = (uint)(unchecked((uint)(1602)));
                        }
                        if (c.V0 != unchecked((uint)(0)))
                        {
                            c.A0 = (uint)(unchecked((uint)(1602)));
                            c.A1 = (uint)(unchecked((uint)(96)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14248)))));
                            c.A2 = (uint)(unchecked((uint)(6)));
                            c.RA = (uint)(unchecked((uint)(2149190316)));
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                        // Clears bit 0x8 (65527 is 0xFFF7) on the first node always, on the second
                        // only when the direction bit is clear, and on the third only when it is
                        // set. The other one of the second and third nodes keeps whatever bit 0x8
                        // setup gave it, and later nodes are untouched.
                        c.V0 = ram.ReadU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))));
                        c.V1 = (uint)(unchecked((uint)(c.V0) << 1));
                        c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        c.V1 = (uint)(unchecked((uint)(c.V1) << 2));
                        c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        c.V1 = (uint)(unchecked((uint)(c.V1) << 2));
                        c.V0 = (uint)(unchecked((uint)(2148007936)));
                        c.V0 = (uint)((c.V0 + unchecked((uint)(unchecked((int)unchecked((uint)(28652)))))));
                        c.S0 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        if (c.S0 == unchecked((uint)(0)))
                        {
                            c.S2 = (uint)(unchecked((uint)(0)));
                        }
                        else
                        {
                            c.S2 = (uint)(unchecked((uint)(0)));
                            c.A0 = (uint)(unchecked((uint)(1)));
                            c.V1 = (uint)(unchecked((uint)(2)));
                            // A0 = 1 and V1 = 2 are compared with S2 to pick out the second and
                            // third nodes.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // On the second node, bit 0x8 is cleared only when the direction
                                // bit is clear.
                                if (c.S2 == c.A0)
                                {
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                                    c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                                    if (c.V0 == unchecked((uint)(0)))
                                    {
                                        c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                        c.V0 = (uint)(unchecked((int)(c.V0)) & unchecked((int)unchecked((uint)(65527))));
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                    }
                                }

                                // On the third node, bit 0x8 is cleared only when the direction
                                // bit is set.
                                if (c.S2 == c.V1)
                                {
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                                    c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                                    if (c.V0 != unchecked((uint)(0)))
                                    {
                                        c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                        c.V0 = (uint)(unchecked((int)(c.V0)) & unchecked((int)unchecked((uint)(65527))));
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                    }
                                }

                                // On the first node, bit 0x8 is always cleared, so the tail
                                // reshapes that node with rcos and rsin.
                                if (c.S2 == unchecked((uint)(0)))
                                {
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                    c.V0 = (uint)(unchecked((int)(c.V0)) & unchecked((int)unchecked((uint)(65527))));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                }

                                // S2 is incremented only after a nonzero link, so it numbers the
                                // nodes 0, 1, 2 in list order.
                                c.S0 = ram.ReadU32(unchecked(c.S0));
                                if (c.S0 == unchecked((uint)(0)))
                                    break;
                                c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                            }
                            c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                        }
                        // Resets offset 86 to 0, global 12020 to 0 and global 12028 to 2, then
                        // leaves step + 1 in V0 for the write-back.
                        c.V0 = (uint)(unchecked((uint)(2)));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(86)))), (ushort)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12020)))), (uint)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12028)))), c.V0);
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))));
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(1))))));
                        advance = true;
                        break;
                    }
                    // Ramp case. It sets global 12020 to 0 and 12028 to 24, then moves offset 132
                    // by 32 per call toward 4096 (direction bit clear) or 2048 (set), clamping at
                    // the target. From 3072 either target is reached after (4096 - 3072) / 32 = 32
                    // calls, and that call advances the step.
                    case 2149190536u:
                        c.V0 = (uint)(unchecked((uint)(24)));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12020)))), (uint)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12028)))), c.V0);
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        // With the direction bit clear, offset 132 counts up toward 4096.
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(32))))));
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 16)));
                            // The value is sign-extended from 16 bits before the signed compare.
                            // 4064 + 32 = 4096 is not below 4096, so it is clamped and counts as
                            // reached; 4000 + 32 = 4032 passes unchanged.
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) < 4096 ? 1 : 0)));
                            if (c.V0 != unchecked((uint)(0)))
                            {
                                c.V0 = (uint)(unchecked((uint)(4096)));
                            }
                            else
                            {
                                c.V0 = (uint)(unchecked((uint)(4096)));
                                ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            }
                            // V1 rereads offset 132, sign-extended, for comparison with the target
                            // left in V0.
                            c.V1 = (uint)(unchecked((uint)(short)(ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132))))))));
                            c.V0 = (uint)(unchecked((uint)(4096)));
                        }
                        else
                        {
                            // With the direction bit set, offset 132 counts down toward 2048.
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) - unchecked((int)unchecked((uint)(32))))));
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 16)));
                            // Values of 2048 or below are pinned to 2048, so a value already past
                            // the target lands on it at once.
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) < 2049 ? 1 : 0)));
                            if (c.V0 == unchecked((uint)(0)))
                            {
                                c.V0 = (uint)(unchecked((uint)(2048)));
                            }
                            else
                            {
                                c.V0 = (uint)(unchecked((uint)(2048)));
                                ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            }
                            c.V1 = (uint)(unchecked((uint)(short)(ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132))))))));
                            c.V0 = (uint)(unchecked((uint)(2048)));
                        }
                        // Only an exact match with the target advances the step, and the clamps
                        // above make any overshoot land on it.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(1))))));
                            advance = true;
                        }
                        break;
                    // Reads the global word at 12028. A signed value of 4 or more sets finished,
                    // which skips the write-back and the tail on this call. Below 4, it stores
                    // 8192 (direction bit set) or 32768 (clear) at 12020 and 3 at 12028, and
                    // leaves the step unchanged.
                    case 2149190712u:
                        c.V0 = (uint)(unchecked((uint)(2147942400)));
                        c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(12028)))));
                        // The compare is signed, so a word with its top bit set counts as below 4
                        // and takes the store path.
                        c.V0 = (uint)(unchecked((uint)((unchecked((int)(c.V0)) < unchecked((int)unchecked((uint)(4)))) ? 1 : 0)));
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            finished = true;
                            break;
                        }
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        if (c.V0 != unchecked((uint)(0)))
                        {
                            c.V0 = (uint)(unchecked((uint)(8192)));
                        }
                        else
                        {
                            c.V0 = (uint)(unchecked((uint)(8192)));
                            c.V0 = (uint)(unchecked((uint)(32768)));
                        }
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12020)))), c.V0);
                        c.V0 = (uint)(unchecked((uint)(3)));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12028)))), c.V0);
                        break;
                    // Mirror of the previous case: 32768 when the direction bit is set and 8192
                    // when it is clear, stored at global 12020, with 4 at 12028. The step advances
                    // only once EntityIsNearPlayer_chi returns 0.
                    case 2149190788u:
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        if (c.V0 != unchecked((uint)(0)))
                        {
                            c.V0 = (uint)(unchecked((uint)(32768)));
                        }
                        else
                        {
                            c.V0 = (uint)(unchecked((uint)(32768)));
                            c.V0 = (uint)(unchecked((uint)(8192)));
                        }
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12020)))), c.V0);
                        c.V0 = (uint)(unchecked((uint)(4)));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12028)))), c.V0);
                        c.A0 = c.S1;
                        c.RA = (uint)(unchecked((uint)(2149190840)));
                        EntityIsNearPlayer_chi(c, m);
                        if (c.V0 != unchecked((uint)(0)))
                            break;
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))));
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(1))))));
                        advance = true;
                        break;
                    // Return ramp. It sets global 12020 to 0 and 12028 to 4, then moves offset 132
                    // by 32 per call back to 3072, clamping there. From 4096 or from 2048 this
                    // takes 32 calls.
                    case 2149190860u:
                        c.V0 = (uint)(unchecked((uint)(4)));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12020)))), (uint)(unchecked((uint)(0))));
                        c.At = (uint)(unchecked((uint)(2147942400)));
                        ram.WriteU32(unchecked((uint)(c.At + unchecked((uint)(12028)))), c.V0);
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        // With the direction bit clear, offset 132 counts down from above. With it
                        // set, it counts up from below.
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) - unchecked((int)unchecked((uint)(32))))));
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 16)));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) < 3073 ? 1 : 0)));
                            // (x < 3073) is true for 3072 and below, and those values are pinned
                            // to 3072, so the downward ramp cannot pass it.
                            if (c.V0 == unchecked((uint)(0)))
                            {
                                c.V0 = (uint)(unchecked((uint)(3072)));
                            }
                            else
                            {
                                c.V0 = (uint)(unchecked((uint)(3072)));
                                ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            }
                        }
                        else
                        {
                            // Going upward, values still below 3072 are kept, and 3072 or more is
                            // pinned to 3072.
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(32))))));
                            ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 16)));
                            c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) < 3072 ? 1 : 0)));
                            if (c.V0 != unchecked((uint)(0)))
                            {
                                c.V0 = (uint)(unchecked((uint)(3072)));
                            }
                            else
                            {
                                c.V0 = (uint)(unchecked((uint)(3072)));
                                ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))), (ushort)(c.V0));
                            }
                        }
                        // Until offset 132 reads back exactly 3072, the case breaks with the step
                        // unchanged.
                        c.V1 = (uint)(unchecked((uint)(short)(ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132))))))));
                        c.V0 = (uint)(unchecked((uint)(3072)));
                        if (c.V1 != c.V0)
                            break;
                        // At 3072 every node gets bit 0x8 at offset 50, so the tail skips them
                        // all.
                        c.V0 = ram.ReadU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))));
                        c.V1 = (uint)(unchecked((uint)(c.V0) << 1));
                        c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        c.V1 = (uint)(unchecked((uint)(c.V1) << 2));
                        c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        c.V1 = (uint)(unchecked((uint)(c.V1) << 2));
                        c.V0 = (uint)(unchecked((uint)(2148007936)));
                        c.V0 = (uint)((c.V0 + unchecked((uint)(unchecked((int)unchecked((uint)(28652)))))));
                        c.S0 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        // This walks the whole list, not just three nodes, until the zero link.
                        if (c.S0 != unchecked((uint)(0)))
                        {
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                                c.V0 = (uint)((c.V0) | unchecked((uint)(unchecked((int)unchecked((uint)(8))))));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))), (ushort)(c.V0));
                                c.S0 = ram.ReadU32(unchecked(c.S0));
                            } while (c.S0 != unchecked((uint)(0)));
                        }
                        // One call goes through the word at 2147745792 - 14248, now with A0 = 1615
                        // and A1 = 96, and A2 = -6 or 6 by direction. The bit is reloaded after
                        // the first call, so the second runs only if that reload sees it set.
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.A0 = (uint)(unchecked((uint)(1615)));
                            c.A1 = (uint)(unchecked((uint)(96)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14248)))));
                            c.A2 = (uint)(unchecked((uint)(4294967290)));
                            c.RA = (uint)(unchecked((uint)(2149191124)));
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                            c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                            c.A0 = (uint)(unchecked((uint)(1615)));
                        }
                        if (c.V0 != unchecked((uint)(0)))
                        {
                            c.A0 = (uint)(unchecked((uint)(1615)));
                            c.A1 = (uint)(unchecked((uint)(96)));
                            c.V0 = (uint)(unchecked((uint)(2147745792)));
                            c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14248)))));
                            c.A2 = (uint)(unchecked((uint)(6)));
                            c.RA = (uint)(unchecked((uint)(2149191168)));
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                        // Offset 86 becomes 1, and advance writes this same V0 of 1 to offset 44,
                        // so the step returns to 1.
                        c.V0 = (uint)(unchecked((uint)(1)));
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(86)))), (ushort)(c.V0));
                        advance = true;
                        break;
                    // Any other table word is passed to Dispatcher.Call as the target, and the
                    // method returns right after that call. Neither the write-back, the tail nor
                    // the closing restore runs on this path.
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // For cases that set advance, V0 is written as the new step. Offset 44 is then
                // reread into V1, so the tail sees the current step, including the 4 written
                // directly by setup.
                if (!finished)
                {
                    if (advance)
                        ram.WriteU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))), (ushort)(c.V0));
                    c.V1 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(44)))));
                }
            }

            // The shared tail. V1 holds the step here on both ways in.
            if (!finished)
            {
                c.V0 = (uint)(unchecked((uint)(1)));
                // A step of 1 skips the two calls, and every other step makes them. The first goes
                // through the word at 2147745792 - 14304 with (A0, A1) = (1, 32), the second
                // through 2147745792 - 14300 with (1, 1).
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)(unchecked((uint)(1)));
                }
                else
                {
                    c.A0 = (uint)(unchecked((uint)(1)));
                    c.V0 = (uint)(unchecked((uint)(2147745792)));
                    c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14304)))));
                    c.A1 = (uint)(unchecked((uint)(32)));
                    c.RA = (uint)(unchecked((uint)(2149191216)));
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = (uint)(unchecked((uint)(1)));
                    c.V0 = (uint)(unchecked((uint)(2147745792)));
                    c.V0 = ram.ReadU32(unchecked((uint)(c.V0 + unchecked((uint)(-14300)))));
                    c.A1 = (uint)(unchecked((uint)(1)));
                    c.RA = (uint)(unchecked((uint)(2149191240)));
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }

                // S4 is offset 2 minus offset 134, plus 1 when the direction bit is clear or minus
                // 1 when it is set. Clear: 104 - 4 + 1 = 101. Set: 96 - 65532 - 1 = -65437, whose
                // low 16 bits, the only part ever stored, are 99, i.e. 96 + 4 - 1.
                c.A0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(2)))));
                c.V1 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(134)))));
                c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                if (c.V0 == unchecked((uint)(0)))
                {
                    c.A0 = (uint)(unchecked((int)(c.A0)) - unchecked((int)(c.V1)));
                    c.S4 = (uint)(unchecked((uint)(unchecked((int)(c.A0)) + unchecked((int)unchecked((uint)(1))))));
                }
                else
                {
                    c.A0 = (uint)(unchecked((int)(c.A0)) - unchecked((int)(c.V1)));
                    c.S4 = (uint)(unchecked((uint)(unchecked((int)(c.A0)) - unchecked((int)unchecked((uint)(1))))));
                }
                // This is the same index * 52 walk as in setup, starting from the node for offset
                // 100.
                c.V0 = ram.ReadU32(unchecked((uint)(c.S1 + unchecked((uint)(100)))));
                c.V1 = (uint)(unchecked((uint)(c.V0) << 1));
                c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                c.V1 = (uint)(unchecked((uint)(c.V1) << 2));
                c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                c.V1 = (uint)(unchecked((uint)(c.V1) << 2));
                c.V0 = (uint)(unchecked((uint)(2148007936)));
                c.V0 = (uint)((c.V0 + unchecked((uint)(unchecked((int)unchecked((uint)(28652)))))));
                c.S0 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                // V1 takes the raw offset-132 halfword, which drives every node's shape below.
                c.V1 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(132)))));
                if (c.S0 == unchecked((uint)(0)))
                {
                    c.S2 = (uint)(unchecked((uint)(0)));
                }
                else
                {
                    c.S2 = (uint)(unchecked((uint)(0)));
                    c.V0 = (uint)(unchecked((uint)(c.V1) << 16));
                    c.S3 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 16)));
                    // S3 is offset 132, sign-extended. The flag S3 < 3585 is kept at SP + 16 and
                    // reloaded after rcos and rsin, rather than held in T1 across those calls.
                    c.T1 = (uint)(unchecked((uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(3585))) ? 1 : 0)));
                    ram.WriteU32(unchecked((uint)(c.SP + unchecked((uint)(16)))), c.T1);
                    // FP is bits 4 to 9 of offset 132, so it ranges from 0 to 63. S6 copies FP and
                    // S5 is FP + 63. For 3584, 3584 & 1023 = 512, so FP = 32 and S5 = 95. For
                    // 3072, 4096 and 2048, FP is 0.
                    c.V0 = (uint)(unchecked((uint)((c.V1) & unchecked((uint)(1023)))));
                    c.FP = (uint)(unchecked((uint)((c.V0) >> 4)));
                    c.S6 = c.FP;
                    c.S5 = (uint)(unchecked((uint)(unchecked((int)(c.FP)) + unchecked((int)unchecked((uint)(63))))));
                    while (true)
                    {
                        // Each node is handled only when bit 0x8 of its offset 50 is clear. Marked
                        // nodes still advance S2, so the index tests count them.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(50)))));
                        c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(8))))));
                        // A node with bit 0x8 set gets no writes at all on this call.
                        if (c.V0 == unchecked((uint)(0)))
                        {
                            c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                            c.V0 = (uint)((c.V0) & unchecked((uint)(unchecked((int)unchecked((uint)(256))))));
                            // With the direction bit clear, the first node (S2 == 0) is placed
                            // from rcos and rsin and sets S7. Later nodes copy S4 to offsets 8 and
                            // 32, and the S7 left by the first node to offsets 20 and 44.
                            if (c.V0 == unchecked((uint)(0)))
                            {
                                // This branch handles nodes after the first.
                                if (c.S2 != unchecked((uint)(0)))
                                {
                                    c.V0 = (uint)(unchecked((uint)(4096)));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(32)))), (ushort)(c.S4));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))), (ushort)(c.S4));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(44)))), (ushort)(c.S7));
                                    // Bytes 4 to 6 and 28 to 30 take FP, except exactly at 4096,
                                    // where they take 63.
                                    if (c.S3 != c.V0)
                                    {
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.S7));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(5)))), (byte)(c.S6));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(6)))), (byte)(c.S6));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(4)))), (byte)(c.S6));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(29)))), (byte)(c.S6));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(30)))), (byte)(c.S6));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(28)))), (byte)(c.S6));
                                    }
                                    else
                                    {
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.S7));
                                        c.V0 = (uint)(unchecked((uint)(63)));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(5)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(6)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(4)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(29)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(30)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(28)))), (byte)(c.V0));
                                    }
                                }
                                else
                                {
                                    // The first node passes S3 to rcos. Its V0 is shifted right 8,
                                    // then left 1 (a V0 of 4096 becomes 32), and added to S4,
                                    // giving S7, which is stored at offsets 8 and 32.
                                    c.V0 = (uint)(unchecked((uint)(4096)));
                                    c.A0 = c.S3;
                                    c.RA = (uint)(unchecked((uint)(2149191420)));
                                    SoTN_main.rcos(c, m);
                                    c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 8)));
                                    c.V0 = (uint)(unchecked((uint)(c.V0) << 1));
                                    c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.S4)) + unchecked((int)(c.V0)))));
                                    c.S7 = c.V0;
                                    c.A0 = c.S3;
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(32)))), (ushort)(c.S7));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))), (ushort)(c.S7));
                                    c.RA = (uint)(unchecked((uint)(2149191452)));
                                    SoTN_main.rsin(c, m);
                                    // rsin's V0 is scaled by >> 4, times 3, then >> 7, so 4096 →
                                    // 256 → 768 → 6. That amount is subtracted from offset 8, and
                                    // the result goes to offsets 20 and 44.
                                    c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 4)));
                                    c.V1 = (uint)(unchecked((uint)(c.V0) << 1));
                                    c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))));
                                    c.V1 = (uint)(unchecked((uint)(unchecked((int)(c.V1)) >> 7)));
                                    c.V0 = (uint)(unchecked((int)(c.V0)) - unchecked((int)(c.V1)));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(44)))), (ushort)(c.V0));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.V0));
                                    // For S3 of 3969 or more, offsets 20 and 44 are instead set to
                                    // offset 8 plus 1.
                                    c.V0 = (uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(3969))) ? 1 : 0);
                                    if (c.V0 == unchecked((uint)(0)))
                                    {
                                        c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))));
                                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)unchecked((uint)(1))));
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(44)))), (ushort)(c.V0));
                                        ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.V0));
                                    }

                                    // The flag reloaded from SP + 16 picks the byte values. S3
                                    // below 3585 gives 177 at bytes 12 and 36 and 183 at 24 and
                                    // 48. Otherwise the values are 178 and 182.
                                    c.T1 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(16)))));
                                    if (c.T1 != unchecked((uint)(0)))
                                    {
                                        c.V0 = (uint)(unchecked((uint)(178)));
                                        c.V0 = (uint)(unchecked((uint)(177)));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(36)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(12)))), (byte)(c.V0));
                                        c.V0 = (uint)(unchecked((uint)(183)));
                                    }
                                    else
                                    {
                                        c.V0 = (uint)(unchecked((uint)(178)));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(36)))), (byte)(c.V0));
                                        ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(12)))), (byte)(c.V0));
                                        c.V0 = (uint)(unchecked((uint)(182)));
                                    }
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(48)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(24)))), (byte)(c.V0));
                                    // Bytes 16 to 18 and 40 to 42 take 127 - FP, or 63 exactly at
                                    // 4096. With FP = 32 they get 95.
                                    c.V0 = (uint)(unchecked((uint)(4096)));
                                    if (c.S3 != c.V0)
                                    {
                                        c.V0 = (uint)(unchecked((uint)(127)));
                                        c.V0 = (uint)(unchecked((int)(c.V0)) - unchecked((int)(c.FP)));
                                    }
                                    else
                                    {
                                        c.V0 = (uint)(unchecked((uint)(127)));
                                        c.V0 = (uint)(unchecked((uint)(63)));
                                    }
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(17)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(18)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(16)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(41)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(42)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(40)))), (byte)(c.V0));
                                }
                            }
                            else if (c.S2 != unchecked((uint)(0)))
                            {
                                // Direction bit set, later nodes: offsets 8 and 32 take S7 - 1,
                                // and offsets 20 and 44 take S4. Bytes 16 to 18 and 40 to 42 take
                                // 63 - FP, or 63 exactly at 2048.
                                c.V0 = (uint)(unchecked((int)(c.S7)) - unchecked((int)unchecked((uint)(1))));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(32)))), (ushort)(c.V0));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))), (ushort)(c.V0));
                                c.V0 = (uint)(unchecked((uint)(2048)));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(44)))), (ushort)(c.S4));
                                if (c.S3 != c.V0)
                                {
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.S4));
                                    c.V0 = (uint)(unchecked((uint)(63)));
                                    c.V0 = (uint)(unchecked((int)(c.V0)) - unchecked((int)(c.FP)));
                                }
                                else
                                {
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.S4));
                                    c.V0 = (uint)(unchecked((uint)(63)));
                                }
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(17)))), (byte)(c.V0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(18)))), (byte)(c.V0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(16)))), (byte)(c.V0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(41)))), (byte)(c.V0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(42)))), (byte)(c.V0));
                                ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(40)))), (byte)(c.V0));
                            }
                            else
                            {
                                // This is the mirrored first node. rcos gives S7 as before, but S7
                                // goes to offsets 20 and 44.
                                c.V0 = (uint)(unchecked((int)(c.S7)) - unchecked((int)unchecked((uint)(1))));
                                c.A0 = c.S3;
                                c.RA = (uint)(unchecked((uint)(2149191664)));
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 8)));
                                c.V0 = (uint)(unchecked((uint)(c.V0) << 1));
                                c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.S4)) + unchecked((int)(c.V0)))));
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(44)))), (ushort)(c.S7));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))), (ushort)(c.S7));
                                c.RA = (uint)(unchecked((uint)(2149191696)));
                                SoTN_main.rsin(c, m);
                                // The rsin amount, scaled the same way (>> 4, times 3, >> 7), is
                                // added to offset 20 rather than subtracted, and the result goes
                                // to offsets 8 and 32.
                                c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 4)));
                                c.V1 = (uint)(unchecked((uint)(c.V0) << 1));
                                c.V1 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                                c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))));
                                c.V1 = (uint)(unchecked((uint)(unchecked((int)(c.V1)) >> 7)));
                                c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)(c.V1)));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(32)))), (ushort)(c.V0));
                                ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))), (ushort)(c.V0));
                                // Below 2176, offsets 8 and 32 are instead set to offset 20 minus
                                // 1.
                                c.V0 = (uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(2176))) ? 1 : 0);
                                if (c.V0 == unchecked((uint)(0)))
                                {
                                    c.V0 = (uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(2560))) ? 1 : 0);
                                }
                                else
                                {
                                    c.V0 = (uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(2560))) ? 1 : 0);
                                    c.V0 = ram.ReadU16(unchecked((uint)(c.S0 + unchecked((uint)(20)))));
                                    c.V0 = (uint)(unchecked((int)(c.V0)) - unchecked((int)unchecked((uint)(1))));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(32)))), (ushort)(c.V0));
                                    ram.WriteU16(unchecked((uint)(c.S0 + unchecked((uint)(8)))), (ushort)(c.V0));
                                    c.V0 = (uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(2560))) ? 1 : 0);
                                }

                                // Below 2560 the bytes are 178 at 12 and 36 and 182 at 24 and 48.
                                // Above 2560 they are 177 and 183. At exactly 2560 neither block
                                // runs, and those four bytes keep their previous values.
                                if (c.V0 == unchecked((uint)(0)))
                                {
                                    c.V0 = (uint)(unchecked((uint)(178)));
                                }
                                else
                                {
                                    c.V0 = (uint)(unchecked((uint)(178)));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(36)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(12)))), (byte)(c.V0));
                                    c.V0 = (uint)(unchecked((uint)(182)));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(48)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(24)))), (byte)(c.V0));
                                }
                                c.V0 = (uint)(unchecked((int)(c.S3)) < unchecked((int)unchecked((uint)(2561))) ? 1 : 0);
                                if (c.V0 != unchecked((uint)(0)))
                                {
                                    c.V0 = (uint)(unchecked((uint)(2048)));
                                }
                                else
                                {
                                    c.V0 = (uint)(unchecked((uint)(2048)));
                                    c.V0 = (uint)(unchecked((uint)(177)));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(36)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(12)))), (byte)(c.V0));
                                    c.V0 = (uint)(unchecked((uint)(183)));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(48)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(24)))), (byte)(c.V0));
                                    c.V0 = (uint)(unchecked((uint)(2048)));
                                }

                                // Bytes 4 to 6 and 28 to 30 take S5 (FP + 63), or 127 exactly at
                                // 2048.
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = (uint)(unchecked((uint)(127)));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(5)))), (byte)(c.S5));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(6)))), (byte)(c.S5));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(4)))), (byte)(c.S5));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(29)))), (byte)(c.S5));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(30)))), (byte)(c.S5));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(28)))), (byte)(c.S5));
                                }
                                else
                                {
                                    c.V0 = (uint)(unchecked((uint)(127)));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(5)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(6)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(4)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(29)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(30)))), (byte)(c.V0));
                                    ram.WriteU8(unchecked((uint)(c.S0 + unchecked((uint)(28)))), (byte)(c.V0));
                                }
                            }
                        }

                        // The next node comes from this node's first word. S2 counts every node
                        // visited, marked or not, so only index 0 uses rcos and rsin.
                        c.S0 = ram.ReadU32(unchecked(c.S0));
                        if (c.S0 == unchecked((uint)(0)))
                            break;
                        c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                    }
                    c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                }

                // Offset 86, sign-extended, picks which half of the table row is stamped. Zero
                // reads from 8 bytes in (halfwords 4 to 7), and nonzero reads from the start
                // (halfwords 0 to 3). The row begins at 2149056512 + 1896 plus 16 times the byte
                // at offset 48. The two loops below differ only in that read.
                c.V0 = (uint)(unchecked((uint)(short)(ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(86))))))));
                c.A0 = ram.ReadU8(unchecked((uint)(c.S1 + unchecked((uint)(48)))));
                if (c.V0 == unchecked((uint)(0)))
                {
                    c.S2 = (uint)(unchecked((uint)(0)));
                    // A3 points at a global block at 2147942400 + 12430. Its halfwords at 0 and 4
                    // are added to the record's offsets 2 and 6, and its word at 22 multiplies the
                    // row number.
                    c.A3 = (uint)(unchecked((uint)(2147942400)));
                    c.A3 = (uint)((c.A3 + unchecked((uint)(unchecked((int)unchecked((uint)(12430)))))));
                    c.V1 = (uint)(unchecked((uint)(2149056512)));
                    c.V1 = (uint)((c.V1 + unchecked((uint)(unchecked((int)unchecked((uint)(1896)))))));
                    c.V0 = (uint)(unchecked((uint)(c.A0) << 4));
                    c.A2 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)(c.V1)))));
                    // A1 starts at -24 (4294967272) and steps by 16, giving row offsets of -24,
                    // -8, 8 and 24 over the four passes.
                    c.A1 = (uint)(unchecked((uint)(4294967272)));
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Row = (offset 6 + A1 + block halfword 4), sign-extended from 16 bits and
                        // shifted right 4, which rounds down. Offset 6 at 128, A1 = -24 and a
                        // block value of 0 give 104, so row 6. A negative sum such as -8 gives -1.
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(6)))));
                        c.V1 = ram.ReadU16(unchecked((uint)(c.A3 + unchecked((uint)(4)))));
                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)(c.A1)));
                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)(c.V1)));
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                        // The row times the block's word at 22 goes into LO and HI, and only LO is
                        // used below.
                        c.V1 = ram.ReadU32(unchecked((uint)(c.A3 + unchecked((uint)(22)))));
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 20)));
                        long product = (long)unchecked((int)(c.V0)) * (long)unchecked((int)(c.V1));
                        c.LO = (uint)(unchecked((uint)(product)));
                        c.HI = (uint)(unchecked((uint)(product >> 32)));
                        // The halfword for this pass comes from offset 8 of the row, and A2 then
                        // steps to the next halfword.
                        c.A0 = ram.ReadU16(unchecked((uint)(unchecked(c.A2) + unchecked((uint)(unchecked((int)unchecked((uint)(8))))))));
                        c.A2 = (uint)((c.A2 + unchecked((uint)(unchecked((int)unchecked((uint)(2)))))));
                        c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                        c.S4 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(2)))));
                        // Column = (offset 2 + block halfword 0), treated the same way. S4 is
                        // reused here as scratch.
                        c.V1 = ram.ReadU16(unchecked(c.A3));
                        c.V1 = (uint)((c.S4) + (c.V1));
                        c.V1 = (uint)(unchecked((uint)(c.V1) << 16));
                        c.V1 = (uint)(unchecked((uint)(unchecked((int)(c.V1)) >> 20)));
                        c.V0 = c.LO;
                        // Element index = LO * 16 + column. It is doubled for halfwords and added
                        // to the base word at global 12420, and the table halfword is written at
                        // that address.
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 4));
                        c.V0 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        c.V1 = (uint)(unchecked((uint)(2147942400)));
                        c.V1 = ram.ReadU32(unchecked((uint)(c.V1 + unchecked((uint)(12420)))));
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 1));
                        c.V0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                        ram.WriteU16(unchecked(c.V0), (ushort)(c.A0));
                        // Stops after four stores, since S2 is 1 to 4 after each pass.
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) < 4 ? 1 : 0)));
                        if (c.V0 == unchecked((uint)(0)))
                            break;
                        c.A1 = (uint)(unchecked((uint)(unchecked((int)(c.A1)) + unchecked((int)unchecked((uint)(16))))));
                    }
                    c.A1 = (uint)(unchecked((uint)(unchecked((int)(c.A1)) + unchecked((int)unchecked((uint)(16))))));
                }
                else
                {
                    c.S2 = (uint)(unchecked((uint)(0)));
                    c.A3 = (uint)(unchecked((uint)(2147942400)));
                    c.A3 = (uint)((c.A3 + unchecked((uint)(unchecked((int)unchecked((uint)(12430)))))));
                    c.V1 = (uint)(unchecked((uint)(2149056512)));
                    c.V1 = (uint)((c.V1 + unchecked((uint)(unchecked((int)unchecked((uint)(1896)))))));
                    c.V0 = (uint)(unchecked((uint)(c.A0) << 4));
                    c.A2 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) + unchecked((int)(c.V1)))));
                    c.A1 = (uint)(unchecked((uint)(4294967272)));
                    // The same loop for a nonzero offset 86, stamping the first four halfwords of
                    // the row.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(6)))));
                        c.V1 = ram.ReadU16(unchecked((uint)(c.A3 + unchecked((uint)(4)))));
                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)(c.A1)));
                        c.V0 = (uint)(unchecked((int)(c.V0)) + unchecked((int)(c.V1)));
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 16));
                        c.V1 = ram.ReadU32(unchecked((uint)(c.A3 + unchecked((uint)(22)))));
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.V0)) >> 20)));
                        long product = (long)unchecked((int)(c.V0)) * (long)unchecked((int)(c.V1));
                        c.LO = (uint)(unchecked((uint)(product)));
                        c.HI = (uint)(unchecked((uint)(product >> 32)));
                        // Here the halfword is read from the row start, the only difference from
                        // the loop above.
                        c.A0 = ram.ReadU16(unchecked(c.A2));
                        c.A2 = (uint)((c.A2 + unchecked((uint)(unchecked((int)unchecked((uint)(2)))))));
                        c.S2 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) + unchecked((int)unchecked((uint)(1))))));
                        c.S4 = ram.ReadU16(unchecked((uint)(c.S1 + unchecked((uint)(2)))));
                        c.V1 = ram.ReadU16(unchecked(c.A3));
                        c.V1 = (uint)((c.S4) + (c.V1));
                        c.V1 = (uint)(unchecked((uint)(c.V1) << 16));
                        c.V1 = (uint)(unchecked((uint)(unchecked((int)(c.V1)) >> 20)));
                        c.V0 = c.LO;
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 4));
                        c.V0 = (uint)(unchecked((uint)((c.V1) + (c.V0))));
                        c.V1 = (uint)(unchecked((uint)(2147942400)));
                        c.V1 = ram.ReadU32(unchecked((uint)(c.V1 + unchecked((uint)(12420)))));
                        c.V0 = (uint)(unchecked((uint)(c.V0) << 1));
                        c.V0 = (uint)(unchecked((uint)((c.V0) + (c.V1))));
                        ram.WriteU16(unchecked(c.V0), (ushort)(c.A0));
                        c.V0 = (uint)(unchecked((uint)(unchecked((int)(c.S2)) < 4 ? 1 : 0)));
                        if (c.V0 == unchecked((uint)(0)))
                            break;
                        c.A1 = (uint)(unchecked((uint)(unchecked((int)(c.A1)) + unchecked((int)unchecked((uint)(16))))));
                    }
                    c.A1 = (uint)(unchecked((uint)(unchecked((int)(c.A1)) + unchecked((int)unchecked((uint)(16))))));
                }
            }

            // Restores the saved registers from the prologue's slots. Both finished paths also
            // reach this point.
            c.RA = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(60)))));
            c.FP = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(56)))));
            c.S7 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(52)))));
            c.S6 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(48)))));
            c.S5 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(44)))));
            c.S4 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(40)))));
            c.S3 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(36)))));
            c.S2 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(32)))));
            c.S1 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(28)))));
            c.S0 = ram.ReadU32(unchecked((uint)(c.SP + unchecked((uint)(24)))));
            // SP returns to its value on entry, closing the frame opened at the top.
            c.SP = (uint)(unchecked((uint)(unchecked((int)(c.SP)) + unchecked((int)unchecked((uint)(64))))));
        }
    }
}
