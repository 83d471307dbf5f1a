/*
 * Three per-frame entity handlers share one layout: a halfword state at +0x2C, a hit byte at
 * +0x48, a countdown at +0x80 and a hit counter at +0x84, and each takes the entity pointer in A0.
 * The two breakable handlers set up their entity, copy a block of halfwords from a fixed table
 * into the array whose base is read from 0x80073084, and then advance through the states when hit.
 * After the third hit they call two function pointers held in globals, set a global flag byte and
 * destroy themselves. Because a later setup finds that flag set, it copies the final table block
 * and destroys the entity at once. The debris handler moves a spawned piece until a
 * value-returning callback reports a hit, then bounces it or replaces it with another entity.
 */
namespace Recompiled
{
    public static partial class SoTN_no4
    {
         // ---------- Function: EntityBreakableCrystalFloor ----------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBreakableCrystalFloor(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (ZalriVel.Runtime.Memory.PSMemory)m;

            // The prologue saves S0–S3 and RA in a 0x28-byte frame, and the epilogue restores them
            // in reverse. S1 keeps the entity pointer across every call below.
            c.SP -= 0x28u;
            p.WriteU32(c.SP + 0x14u, c.S1); // SW s1, 0x0014($sp)
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x20u, c.RA); // SW ra, 0x0020($sp)
            p.WriteU32(c.SP + 0x1cu, c.S3); // SW s3, 0x001c($sp)
            p.WriteU32(c.SP + 0x18u, c.S2); // SW s2, 0x0018($sp)
            p.WriteU32(c.SP + 0x10u, c.S0); // SW s0, 0x0010($sp)
            // The state halfword selects the branch. State 0 sets up, 1 waits for a hit, 2 applies
            // a hit and 3 counts down. Any other value falls through, and only the save and
            // restore run.
            c.V1 = p.ReadU16(c.S1 + 0x2cu); // LHU v1, $2C(s1)
            c.V0 = 0x1u;
            bool checkHit = false;
            bool destroy = false;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)(c.V1) < (int)(0x2u))?1u:0u;
                checkHit = true;
            }
            else
            {
                c.V0 = ((int)(c.V1) < (int)(0x2u))?1u:0u;
                if (c.V0 != 0x0u)
                {
                    if (c.V1 == 0x0u)
                    {
                        // InitializeEntity_no4 takes the address of a fixed table in A0. The
                        // writes that follow set fields after it returns, so they are not
                        // overwritten by it.
                        c.A0 = 0x80180000u;
                        c.A0 += 0xBBCu;
                        c.RA = 0x801C8764u;
                        InitializeEntity_no4(c, p);
                        c.T0 = 0x2D3u;
                        c.V0 = 0x10u;
                        p.WriteU8(c.S1 + 0x46u, (byte)(c.V0 & 0xFFu));
                        p.WriteU8(c.S1 + 0x47u, (byte)(c.V0 & 0xFFu));
                        c.V0 = 0x2u;
                        c.A3 = 0x0u;
                        p.WriteU16(c.S1 + 0x3Cu, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x80040000u;
                        // This global flag byte is the one set to 1 when the floor finally breaks,
                        // and it chooses which table block this setup copies.
                        c.V0 = p.ReadU8(c.V0 - 0x4150u);
                        c.V1 = 0x80180000u;
                        c.V1 += 0x1880u;
                        // The flag is turned into a 0 or all-ones mask and ANDed with 0x24. A
                        // clear flag gives offset 0 and a set flag gives 0x24 (36), which is the
                        // same block that state 2 picks on the third hit (3 × 12). A2 points at
                        // the source rows, and A1 = A2 + 4 points at the third halfword of the
                        // first row.
                        c.V0 = (c.V0 != 0)?1u:0u;
                        c.V0 = (0u - c.V0);
                        c.V0 &= 0x24u;
                        c.A2 = c.V0 + c.V1;
                        c.A1 = c.A2 + 0x4u;
                        c.V1 = 0x80070000u;
                        // The pointer at 0x800730D8 is reloaded before each of the four halfword
                        // stores, which place four consecutive constants at +0x5A8, +0x5AA, +0x5C8
                        // and +0x5CA.
                        c.V1 = p.ReadU32(c.V1 + 0x30D8u);
                        c.V0 = 0x3FEu;
                        p.WriteU16(c.V1 + 0x5A8u, (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = 0x80070000u;
                        c.V1 = p.ReadU32(c.V1 + 0x30D8u);
                        c.V0 = 0x3FFu;
                        p.WriteU16(c.V1 + 0x5AAu, (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = 0x80070000u;
                        c.V1 = p.ReadU32(c.V1 + 0x30D8u);
                        c.V0 = 0x401u;
                        p.WriteU16(c.V1 + 0x5C8u, (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = 0x80070000u;
                        c.V1 = p.ReadU32(c.V1 + 0x30D8u);
                        c.V0 = 0x402u;
                        p.WriteU16(c.V1 + 0x5CAu, (ushort)(c.V0 & 0xFFFFu));
                        // The loop runs twice, for A3 = 0 and 1, and copies three halfwords per
                        // pass from A2, A2+2 and A2+4. They go to three consecutive halfwords in
                        // the array based at [0x80073084], and the source advances by 6 each pass.
                        // T0 starts as an element index of 0x2D3 and steps by 16, so the rows land
                        // at byte offsets 0x5A6 and 0x5C6. The array base is reread before every
                        // store.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, p);
                            c.A0 = c.T0 << 0x1;
                            c.T0 = c.T0 + 0x10u;
                            c.A3 = c.A3 + 0x1u;
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A2);
                            c.A2 = c.A2 + 0x6u;
                            c.V0 = c.A0 + c.V0;
                            p.WriteU16(c.V0 + 0x0u, (ushort)(c.V1 & 0xFFFFu));
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1 - 0x2u);
                            c.V0 = c.A0 + c.V0;
                            p.WriteU16(c.V0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1);
                            c.A1 = c.A1 + 0x6u;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = ((int)(c.A3) < (int)(0x2u))?1u:0u;
                            p.WriteU16(c.A0 + 0x4u, (ushort)(c.V1 & 0xFFFFu));
                        }
                        while (c.V0 != 0x0u);
                        // The flag is read again after the copy. If it is set, the entity is
                        // destroyed this frame. Otherwise the hit check below runs in the same
                        // frame.
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU8(c.V0 - 0x4150u);
                        destroy = c.V0 != 0x0u;
                        checkHit = !destroy;
                    }
                }
                else
                {
                    // The counter at +0x84 is incremented, and each table block is 12 bytes,
                    // because V0 × 2 + V0 and then << 2 gives V0 × 12. For example, a counter of 0
                    // becomes 1 and selects base 0x80181880 + 12. A count of 3 selects + 36.
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        c.T0 = 0x2D3u;
                        c.A3 = 0x0u;
                        c.V0 = p.ReadU32(c.S1 + 0x84u);
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1880u;
                        c.V0 += 0x1u;
                        c.V1 = c.V0 << 0x1;
                        c.V1 += c.V0;
                        c.V1 <<= 0x2;
                        c.A2 = c.V1 + c.A0;
                        c.A1 = c.A2 + 0x4u;
                        p.WriteU32(c.S1 + 0x84u, c.V0);
                        // This is the same two-row, three-halfword copy as in setup, into the same
                        // destination indices 0x2D3 and 0x2E3.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, p);
                            c.A0 = c.T0 << 0x1;
                            c.T0 = c.T0 + 0x10u;
                            c.A3 = c.A3 + 0x1u;
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A2);
                            c.A2 = c.A2 + 0x6u;
                            c.V0 = c.A0 + c.V0;
                            p.WriteU16(c.V0 + 0x0u, (ushort)(c.V1 & 0xFFFFu));
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1 - 0x2u);
                            c.V0 = c.A0 + c.V0;
                            p.WriteU16(c.V0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1);
                            c.A1 = c.A1 + 0x6u;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = ((int)(c.A3) < (int)(0x2u))?1u:0u;
                            p.WriteU16(c.A0 + 0x4u, (ushort)(c.V1 & 0xFFFFu));
                        }
                        while (c.V0 != 0x0u);
                        // The call at 0x801CE278 gets a start address and that address + 0x1780,
                        // and returns a pointer in V0. A zero result skips the spawn and its +0x30
                        // write, but the state and timer updates below still happen.
                        c.S2 = 0x80080000u;
                        c.S2 -= 0x27A8u;
                        c.A0 = c.S2;
                        c.S3 = c.S2 + 0x1780u;
                        c.A1 = c.S3;
                        c.RA = 0x801C890Cu;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, 0x801CE278u);
                        c.S0 = c.V0;
                        if (c.S0 == 0x0u)
                        {
                            c.A0 = 0x2u;
                        }
                        else
                        {
                            c.A0 = 0x2u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801C8924u;
                            // CreateEntityFromEntity_no4 is called with 2 in A0, this entity in A1
                            // and the returned pointer in A2. The new entity then gets 0x11 at
                            // +0x30.
                            CreateEntityFromEntity_no4(c, p);
                            c.V0 = 0x11u;
                            p.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
                        }
                        c.V0 = p.ReadU16(c.S1 + 0x2Cu);
                        c.V1 = 0x20u;
                        // The countdown is set to 0x20 and the state moves from 2 to 3. State 3
                        // lowers the countdown once per call and returns to state 1 when it
                        // reaches zero, so a new hit is not taken for 32 calls.
                        p.WriteU32(c.S1 + 0x80u, c.V1);
                        c.V1 = p.ReadU32(c.S1 + 0x84u);
                        c.V0 = c.V0 + 0x1u;
                        p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x3u;
                        // The break happens only when the counter is exactly 3. A count above 3
                        // would never match here.
                        if (c.V1 != c.V0)
                        {
                            c.A0 = c.S2;
                        }
                        else
                        {
                            c.A0 = c.S2;
                            c.A1 = c.S3;
                            c.RA = 0x801C8958u;
                            // The second spawn on the breaking hit uses the same arguments but
                            // writes 0x13 at +0x30.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, 0x801CE278u);
                            c.S0 = c.V0;
                            if (c.S0 == 0x0u)
                            {
                                c.A0 = 0x2u;
                            }
                            else
                            {
                                c.A0 = 0x2u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801C8970u;
                                CreateEntityFromEntity_no4(c, p);
                                c.V0 = 0x13u;
                                p.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
                            }
                            // The callee address is loaded from a global word and called with
                            // 0x644 in A0. A second global pointer is read before the flag write
                            // and called afterwards with 0xC4.
                            c.V0 = 0x80040000u;
                            c.V0 = p.ReadU32(c.V0 - 0x3824u);
                            c.A0 = 0x644u;
                            c.RA = 0x801C898Cu;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, c.V0);
                            c.V1 = 0x80040000u;
                            c.V1 = p.ReadU32(c.V1 - 0x3794u);
                            c.V0 = 0x1u;
                            c.At = 0x80040000u;
                            // Setting the flag to 1 here is what makes a later state-0 setup take
                            // the 0x24 block and destroy itself.
                            p.WriteU8(c.At - 0x4150u, (byte)(c.V0 & 0xFFu));
                            c.A0 = 0xC4u;
                            c.RA = 0x801C89A8u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, c.V1);
                            destroy = true;
                        }
                    }
                    else
                    {
                        c.V0 = 0x3u;
                        if (c.V1 == c.V0)
                        {
                            // The countdown is decremented and written back before the zero test.
                            // A stored value of 0 would wrap to 0xFFFFFFFF and stay in state 3 for
                            // a very long time.
                            c.V0 = p.ReadU32(c.S1 + 0x80u);
                            c.V0 = c.V0 - 0x1u;
                            p.WriteU32(c.S1 + 0x80u, c.V0);
                            if (c.V0 == 0x0u)
                            {
                                c.V0 = 0x1u;
                                p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                            }
                        }
                    }
                }
            }
            // This runs in state 1 and after a setup that did not destroy. A nonzero hit byte at
            // +0x48 raises the state by one, so state 1 becomes 2.
            if (checkHit)
            {
                c.V0 = p.ReadU8(c.S1 + 0x48u);
                if (c.V0 != 0x0u)
                {
                    c.V0 = p.ReadU16(c.S1 + 0x2Cu);
                    c.V0 = c.V0 + 0x1u;
                    p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                }
            }
            // Destruction happens last, after the flag and spawn work, and uses the saved entity
            // pointer in S1.
            if (destroy)
            {
                c.A0 = c.S1;
                c.RA = 0x801C89B0u;
                DestroyEntity_no4(c, p);
            }
            c.RA = p.ReadU32(c.SP + 0x20u);
            c.S3 = p.ReadU32(c.SP + 0x1Cu);
            c.S2 = p.ReadU32(c.SP + 0x18u);
            c.S1 = p.ReadU32(c.SP + 0x14u);
            c.S0 = p.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
        }

        // ---------- Function: EntityBreakableWall ----------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBreakableWall_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP -= 0x28u;
            p.WriteU32(c.SP + 0x18u, c.S2); // SW s2, 0x0018($sp)
            c.S2 = c.A0;
            p.WriteU32(c.SP + 0x20u, c.RA); // SW ra, 0x0020($sp)
            p.WriteU32(c.SP + 0x1cu, c.S3); // SW s3, 0x001c($sp)
            p.WriteU32(c.SP + 0x14u, c.S1); // SW s1, 0x0014($sp)
            p.WriteU32(c.SP + 0x10u, c.S0); // SW s0, 0x0010($sp)
            // S2 holds the entity here. The state values mean the same as in the floor handler,
            // but the sizes, table, flag byte and effects differ.
            c.V1 = p.ReadU16(c.S2 + 0x2cu); // LHU v1, $2C(s2)
            c.V0 = 0x1u;
            bool checkHit = false;
            bool destroy = false;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)(c.V1) < (int)(0x2u))?1u:0u;
                checkHit = true;
            }
            else
            {
                c.V0 = ((int)(c.V1) < (int)(0x2u))?1u:0u;
                if (c.V0 != 0x0u)
                {
                    if (c.V1 == 0x0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0xBBCu;
                        c.S1 = 0x0u;
                        c.RA = 0x801C8A64u;
                        InitializeEntity_no4(c, p);
                        // The wall sets +0x46 to 8 and +0x47 to 0x20. Its copy starts at element
                        // index 0x60, and its global flag byte is at 0x80040000 - 0x414E.
                        c.A2 = 0x60u;
                        c.V0 = 0x8u;
                        p.WriteU8(c.S2 + 0x46u, (byte)(c.V0 & 0xFFu));
                        c.V0 = 0x20u;
                        p.WriteU8(c.S2 + 0x47u, (byte)(c.V0 & 0xFFu));
                        c.V0 = 0x2u;
                        p.WriteU16(c.S2 + 0x3Cu, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU8(c.V0 - 0x414Eu);
                        c.V1 = 0x80180000u;
                        c.V1 += 0x18B0u;
                        c.V0 = (c.V0 != 0)?1u:0u;
                        c.V0 = (0u - c.V0);
                        // The mask picks offset 0 or 0x30 (48) into the table at 0x801818B0.
                        // Blocks here are 16 bytes, so 48 is the block that state 2 selects on the
                        // third hit (3 << 4).
                        c.V0 &= 0x30u;
                        c.A1 = c.V0 + c.V1;
                        // The loop runs four times, counted by S1 from 0 to 3. Each pass copies
                        // two halfwords from A1 and A1+2, advances the source by 4, and advances
                        // the destination by 16 elements, starting at byte offset 0xC0.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, p);
                            c.A0 = c.A2 << 0x1;
                            c.A2 = c.A2 + 0x10u;
                            c.S1 = c.S1 + 0x1u;
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1);
                            c.V0 = c.A0 + c.V0;
                            p.WriteU16(c.V0 + 0x0u, (ushort)(c.V1 & 0xFFFFu));
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1 + 0x2u);
                            c.A1 = c.A1 + 0x4u;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = ((int)(c.S1) < (int)(0x4u))?1u:0u;
                            p.WriteU16(c.A0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                        }
                        while (c.V0 != 0x0u);
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU8(c.V0 - 0x414Eu);
                        destroy = c.V0 != 0x0u;
                        checkHit = !destroy;
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        c.A2 = 0x60u;
                        c.S1 = 0x0u;
                        c.V0 = p.ReadU32(c.S2 + 0x84u);
                        c.V1 = 0x80180000u;
                        c.V1 += 0x18B0u;
                        c.V0 += 0x1u;
                        // The new count is shifted left by 4 to give a 16-byte block. For example,
                        // a count of 1 reads from 0x801818C0.
                        c.A0 = c.V0 << 0x4;
                        c.A1 = c.A0 + c.V1;
                        p.WriteU32(c.S2 + 0x84u, c.V0);
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, p);
                            c.A0 = c.A2 << 0x1;
                            c.A2 = c.A2 + 0x10u;
                            c.S1 = c.S1 + 0x1u;
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1);
                            c.V0 = c.A0 + c.V0;
                            p.WriteU16(c.V0 + 0x0u, (ushort)(c.V1 & 0xFFFFu));
                            c.V0 = 0x80070000u;
                            c.V0 = p.ReadU32(c.V0 + 0x3084u);
                            c.V1 = p.ReadU16(c.A1 + 0x2u);
                            c.A1 = c.A1 + 0x4u;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = ((int)(c.S1) < (int)(0x4u))?1u:0u;
                            p.WriteU16(c.A0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                        }
                        while (c.V0 != 0x0u);
                        // S3 keeps the start address passed to the spawn call, so the
                        // sixteen-spawn loop below can reuse it.
                        c.S3 = 0x80080000u;
                        c.S3 -= 0x27A8u;
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 0x1780u;
                        c.RA = 0x801C8B88u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, 0x801CE278u);
                        c.S0 = c.V0;
                        if (c.S0 == 0x0u)
                        {
                            c.A0 = 0x2u;
                        }
                        else
                        {
                            c.A0 = 0x2u;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 0x801C8BA0u;
                            CreateEntityFromEntity_no4(c, p);
                            c.V0 = 0x11u;
                            p.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
                        }
                        c.V0 = p.ReadU16(c.S2 + 0x2Cu);
                        // This countdown is 0x14 (20) calls, shorter than the floor's 0x20.
                        c.V1 = 0x14u;
                        p.WriteU32(c.S2 + 0x80u, c.V1);
                        c.V1 = p.ReadU32(c.S2 + 0x84u);
                        c.V0 = c.V0 + 0x1u;
                        p.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x3u;
                        if (c.V1 != c.V0)
                        {
                            c.S1 = 0x0u;
                        }
                        else
                        {
                            c.S1 = 0x0u;
                            c.A0 = c.S3;
                            // When the count is 3, sixteen spawn attempts run with 0x52 in A0. S1
                            // counts them from 0 to 15, even when a spawn returns zero, so failed
                            // attempts are not retried.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, p);
                                c.A1 = c.S3 + 0x1780u;
                                c.RA = 0x801C8BD8u;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, 0x801CE278u);
                                c.S0 = c.V0;
                                if (c.S0 == 0x0u)
                                {
                                    c.A0 = 0x52u;
                                }
                                else
                                {
                                    c.A0 = 0x52u;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 0x801C8BF0u;
                                    CreateEntityFromEntity_no4(c, p);
                                    c.RA = 0x801C8BF8u;
                                    Random_no4(c, p);
                                    c.V0 = c.V0 & 0xFu;
                                    c.V1 = p.ReadU16(c.S0 + 0x2u);
                                    c.A0 = p.ReadU16(c.S0 + 0x6u);
                                    // The halfword at +0x2 becomes its old value − 4 + (Random &
                                    // 0xF), which is between −4 and +11. The halfword at +0x6
                                    // becomes its old value − 0x1F + 4 × S1, so the pieces step
                                    // from −31 for the first to +29 for the sixteenth.
                                    c.V1 -= 0x4u;
                                    c.V1 = c.V1 + c.V0;
                                    c.A0 -= 0x1Fu;
                                    c.V0 = c.S1 << 0x2;
                                    c.A0 = c.A0 + c.V0;
                                    p.WriteU16(c.S0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                                    p.WriteU16(c.S0 + 0x6u, (ushort)(c.A0 & 0xFFFFu));
                                    c.RA = 0x801C8C24u;
                                    Random_no4(c, p);
                                    // The word at +0x8 is set to (Random << 8) + 0x8000, and +0x30
                                    // is cleared for each piece.
                                    c.V0 = c.V0 << 0x8;
                                    c.V1 = 0x8000u;
                                    c.V0 = c.V0 + c.V1;
                                    p.WriteU32(c.S0 + 0x8u, c.V0);
                                    p.WriteU16(c.S0 + 0x30u, (ushort)0);
                                }
                                c.S1 = c.S1 + 0x1u;
                                c.V0 = ((int)(c.S1) < (int)(0x10u))?1u:0u;
                                if (c.V0 == 0x0u)
                                {
                                    break;
                                }
                                c.A0 = c.S3;
                            }
                            c.A0 = c.S3;
                            c.V0 = 0x80040000u;
                            // As in the floor, two global function pointers are called, this time
                            // with 0x644 and then 0xC6. The flag byte at 0x80040000 - 0x414E is
                            // set to 1 between the two calls.
                            c.V0 = p.ReadU32(c.V0 - 0x3824u);
                            c.A0 = 0x644u;
                            c.RA = 0x801C8C5Cu;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, c.V0);
                            c.V1 = 0x80040000u;
                            c.V1 = p.ReadU32(c.V1 - 0x3794u);
                            c.V0 = 0x1u;
                            c.At = 0x80040000u;
                            p.WriteU8(c.At - 0x414Eu, (byte)(c.V0 & 0xFFu));
                            c.A0 = 0xC6u;
                            c.RA = 0x801C8C78u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, c.V1);
                            destroy = true;
                        }
                    }
                    else
                    {
                        // State 3 works like the floor's: it decrements +0x80 and returns to state
                        // 1 on zero.
                        c.V0 = 0x3u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = p.ReadU32(c.S2 + 0x80u);
                            c.V0 = c.V0 - 0x1u;
                            p.WriteU32(c.S2 + 0x80u, c.V0);
                            if (c.V0 == 0x0u)
                            {
                                c.V0 = 0x1u;
                                p.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                            }
                        }
                    }
                }
            }
            // The same hit check applies: a nonzero +0x48 moves state 1 to 2.
            if (checkHit)
            {
                c.V0 = p.ReadU8(c.S2 + 0x48u);
                if (c.V0 != 0x0u)
                {
                    c.V0 = p.ReadU16(c.S2 + 0x2Cu);
                    c.V0 = c.V0 + 0x1u;
                    p.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                }
            }
            if (destroy)
            {
                c.A0 = c.S2;
                c.RA = 0x801C8C80u;
                DestroyEntity_no4(c, p);
            }
            c.RA = p.ReadU32(c.SP + 0x20u);
            c.S3 = p.ReadU32(c.SP + 0x1Cu);
            c.S2 = p.ReadU32(c.SP + 0x18u);
            c.S1 = p.ReadU32(c.SP + 0x14u);
            c.S0 = p.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
        }

        // ---------- Function: EntityBreakableWallDebris ----------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBreakableWallDebris_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (ZalriVel.Runtime.Memory.PSMemory)m;

            // This handler uses a larger 0x48-byte frame because SP+0x10 onward serves as an
            // output buffer for the callback below.
            c.SP -= 0x48u;
            p.WriteU32(c.SP + 0x38u, c.S0); // SW s0, 0x0038($sp)
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x40u, c.RA); // SW ra, 0x0040($sp)
            p.WriteU32(c.SP + 0x3cu, c.S1); // SW s1, 0x003c($sp)
            c.V1 = p.ReadU16(c.S0 + 0x2cu); // LHU v1, $2C(s0)
            bool active = true;
            // Setup runs only in state 0, and then falls straight into the active step in the same
            // call. A nonzero state other than 1 skips everything.
            if(c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 0x80180000u;
                c.A0 += 0xBA4u;
                c.RA = 0x801C8D08u;
                InitializeEntity_no4(c, p);
                c.V0 = 0x4u;
                // The byte at +0x19 is set to 4, and the halfword at +0x54 is set to 0x8001 (the
                // low 16 bits of 0xFFFF8001).
                p.WriteU8(c.S0 + 0x19u, (byte)(c.V0 & 0xFFu));
                c.V0 = 0xFFFF8001u;
                p.WriteU16(c.S0 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
                c.RA = 0x801C8D1Cu;
                // Bit 0 of Random picks 0x26 when it is set and 0x27 when it is clear for the
                // halfword at +0x56.
                Random_no4(c, p);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x26u;
                }
                else
                {
                    c.V0 = 0x26u;
                    c.V0 = 0x27u;
                }
                p.WriteU16(c.S0 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
                // A negative signed word at +0x8 sets the halfword at +0x14 to 1. Zero or positive
                // leaves +0x14 as it is.
                c.V0 = p.ReadU32(c.S0 + 0x8u);
                if ((int)(c.V0) >= 0)
                {
                    c.V0 = 0x1u;
                }
                else
                {
                    c.V0 = 0x1u;
                    p.WriteU16(c.S0 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
                }
            }
            else {
                c.V0 = 1u;
                active = c.V1 == c.V0;
            }
            if (active)
            {
                c.RA = 0x801C8D4Cu;
                // MoveEntity_no4 runs before any field updates in this step.
                MoveEntity_no4(c, p);
                c.A0 = p.ReadU16(c.S0 + 0x1Eu);
                // The halfword at +0x1E grows by 0x20 per call, or by 0x40 when +0x30 is nonzero.
                // In that case the first store is overwritten by the second.
                c.V1 = p.ReadU16(c.S0 + 0x30u);
                c.V0 = c.A0 + 0x20u;
                if (c.V1 == 0x0u)
                {
                    p.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
                }
                else
                {
                    p.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = c.A0 + 0x40u;
                    p.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
                }
                // The word at +0xC grows by 0x2000 each call and is stored before the callback, so
                // the bounce test below sees the increased value. The callback comes from a global
                // pointer and gets the sign-extended +0x2, the sign-extended +0x6 plus 6, a buffer
                // at SP+0x10 and 0 in A3.
                c.A2 = c.SP + 0x10u;
                c.A3 = 0x0u;
                c.A0 = (uint)(short)p.ReadU16(c.S0 + 0x2u);
                c.V0 = p.ReadU32(c.S0 + 0xCu);
                c.A1 = (uint)(short)p.ReadU16(c.S0 + 0x6u);
                c.V0 = c.V0 + 0x2000u;
                p.WriteU32(c.S0 + 0xCu, c.V0);
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x3844u);
                c.A1 = c.A1 + 0x6u;
                c.RA = 0x801C8D98u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, c.V0);
                // Only bit 0 of the first buffer word is tested. When it is set, the halfword the
                // callback left at buffer offset 0x18 (SP+0x28) is added to +0x6.
                c.V0 = p.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0x0u)
                {
                    c.V0 = p.ReadU16(c.S0 + 0x6u);
                    c.V1 = p.ReadU16(c.SP + 0x28u);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = p.ReadU32(c.S0 + 0xCu);
                    p.WriteU16(c.S0 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
                    // The test is signed, 0x7FFF < value. Larger values bounce, and values of
                    // 0x7FFF or less, including negatives, end the piece.
                    c.V0 = 0x7FFFu;
                    c.V0 = (int)(c.V0) < (int)(c.V1)?1u:0u;
                    if (c.V0 != 0x0u)
                    {
                        // Multiplying by 0x55555556, keeping HI and then subtracting the sign of
                        // the dividend is a signed divide by 3 that truncates toward zero. The new
                        // +0xC is (−2 × value) / 3. For example, 0x9000 (36864) gives −73728 / 3 =
                        // −24576, which is 0xFFFFA000.
                        c.V0 = 0x55550000u;
                        c.V0 = c.V0 | 0x5556u;
                        c.V1 = 0u - c.V1;
                        c.V1 = c.V1 << 0x1;
                        {long _mul = (long)(int)(c.V1) * (long)(int)(c.V0); c.LO = (uint)_mul; c.HI = (uint)(_mul >> 32);}
                        c.V1 = (uint)((int)(c.V1) >> 31);
                        c.V0 = c.HI;
                        c.V0 = c.V0 - c.V1;
                        p.WriteU32(c.S0 + 0xCu, c.V0);
                    }
                    else
                    {
                        // Here one entity is spawned with 6 in A0 and given 0x10 at +0x30 if the
                        // spawn call returns nonzero. The piece itself is destroyed whether or not
                        // that spawn happened.
                        c.V0 = 0x55550000u;
                        c.A0 = 0x80080000u;
                        c.A0 -= 0x27A8u;
                        c.A1 = c.A0 + 0x1780u;
                        c.RA = 0x801C8DE4u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, p, 0x801CE278u);
                        c.S1 = c.V0;
                        if (c.S1 == 0x0u)
                        {
                            c.A0 = 0x6u;
                        }
                        else
                        {
                            c.A0 = 0x6u;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x801C8DFCu;
                            CreateEntityFromEntity_no4(c, p);
                            c.V0 = 0x10u;
                            p.WriteU16(c.S1 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
                        }
                        c.A0 = c.S0;
                        c.RA = 0x801C8E0Cu;
                        DestroyEntity_no4(c, p);
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 0x40u);
            c.S1 = p.ReadU32(c.SP + 0x3cu);
            c.S0 = p.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x48u;
        }
    }
}
