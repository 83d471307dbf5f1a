/*
 * Three per-frame entity handlers, each taking an entity pointer in A0 and keeping it in a saved
 * register while it reads and writes that entity's fields by byte offset. The two with a state
 * halfword at +44 set the entity up when it is 0 and update it when it is 1. Both reserve a slot
 * through a routine reached by a function pointer read from a fixed address, and destroy the
 * entity if the slot index comes back as -1. That index is stored at entity +100 so later frames
 * can find the entity's 52-byte record(s) in a shared array. The third handler copies a table row
 * into the entity once, then on every call passes it and a row pointer to a shared routine.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// A0 is the entity. State 0 runs setup and returns. State 1 runs one update frame. Any other
    /// state returns at once. S1 holds the entity for the whole routine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_no2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
            // The 32-byte frame saves S0, S1 and RA, so the calls below may reuse those registers.
            // They are restored at the single exit label.
            c.SP -= 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // On the state 1 path V1 carries 16, the count compared at L_0x8017EB00. The other
            // path loads the same value and returns without using it.
            if (c.V1 == 0u) goto L_0x8017E76C;
            if (c.V1 != c.V0) goto L_0x8017E75C;
            c.V1 = 16u;
            goto L_0x8017EB00;
        L_0x8017E75C:
            c.V1 = 16u;
            goto L_0x8017E86C;
        L_0x8017E76C:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            // RA is loaded with a return address before every call. The callee here is the
            // function pointer read from the fixed slot above, called with arguments 4 and 1.
            c.RA = 2149348692u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left 16 and arithmetic right 16 sign-extends the low halfword of the
            // result. For example, 0x0003 gives 3, while 0xFFFF gives 0xFFFFFFFF. That equals
            // uint.MaxValue, so the entity is destroyed without setup.
            c.V0 = (c.V0 << 16) & 0xffffffff;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S0 == c.V0) goto L_0x8017EB64;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2092u;
            c.RA = 2149348728u;
            InitializeEntity_no2(c, m);
            // A0 and A1 are set here for GetAngleBetweenEntities_no2 at the end of setup. The
            // lines in between never touch A0 or A1.
            c.A0 = c.S1;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13272u;
            // Builds slot*52 with shifts and adds: s*2+s = 3s, *4 = 12s, +s = 13s, *4 = 52s. For
            // slot 3 this traces 6, 9, 36, 39, 156.
            c.V0 = (c.S0 << 1) & 0xffffffff;
            c.V0 = (c.V0 + c.S0) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V0 = (c.V0 + c.S0) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V1 = 8u;
            c.At = 2148007936u;
            c.At = (c.At + c.V0) & 0xffffffff;
            // The halfword written here is 50 bytes into the slot's record, counting the record
            // from base+28652 as the update path does. Setup puts 8 there, and each update frame
            // writes 0 to it.
            mem.WriteU16(c.At + 28702u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The slot index is kept at +100 for the update path. Bit 0x800000 is ORed into the
            // flags word at +52.
            mem.WriteU32(c.S1 + 100u, c.S0);
            mem.WriteU16(c.S1 + 84u, (ushort)0);
            c.V0 = (c.V0 | c.V1) & 0xffffffff;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 2149348804u;
            GetAngleBetweenEntities_no2(c, m);
            c.S0 = c.V0;
            // A2 is 1 when the entity's signed +6 is below 113. V1 is 1 when its signed +2 is
            // below the other entity's value. A1 equals A2 in that case and the inverse of A2
            // otherwise. A nonzero A1 subtracts the table offset from the angle; zero adds it.
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274u);
            c.A2 = ((int)c.V1 < 113) ? 1u : 0u;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            c.A1 = c.A2 ^ 1u;
            if (c.V1 == 0u) goto L_0x8017EA64;
            c.A1 = c.A2;
        L_0x8017EA64:
            c.V0 = c.A1 & 65535u;
            if (c.V0 == 0u) goto L_0x8017EAAC;
            c.RA = 2149348868u;
            // The call's result masked to 0..7 indexes an eight-halfword table. For example, 5
            // becomes byte offset 10, and that halfword shifts the angle.
            Dispatcher.Call(c, m, 2149287700u);
            c.V0 = c.V0 & 7u;
            c.V0 = (c.V0 << 1) & 0xffffffff;
            c.At = 2149056512u;
            c.At = (c.At + c.V0) & 0xffffffff;
            c.V0 = mem.ReadU16(c.At + 7964u);
            c.V0 = (c.S0 - c.V0) & 0xffffffff;
            goto L_0x8017EAE0;
        L_0x8017EAAC:
            c.RA = 2149348904u;
            Dispatcher.Call(c, m, 2149287700u);
            c.V0 = c.V0 & 7u;
            c.V0 = (c.V0 << 1) & 0xffffffff;
            c.At = 2149056512u;
            c.At = (c.At + c.V0) & 0xffffffff;
            c.V0 = mem.ReadU16(c.At + 7964u);
            c.V0 = (c.V0 + c.S0) & 0xffffffff;
        // Setup ends by storing the heading at +124, 1024 at +128 and 0 at +126 and +60. It then
        // returns without running an update that frame.
        L_0x8017EAE0:
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = 1024u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 126u, (ushort)0);
            mem.WriteU16(c.S1 + 60u, (ushort)0);
            goto L_0x8017E86C;
        // Increments the counter at +130. Only when its sign-extended value equals exactly 16 is
        // +60 set to 1, so that happens at most once per wrap of the counter.
        L_0x8017EB00:
            c.V0 = mem.ReadU16(c.S1 + 130u);
            c.V0 = (c.V0 + 1) & 0xffffffff;
            mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
            c.V0 = (c.V0 << 16) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) goto L_0x8017EB30;
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
        // A nonzero byte at +72 ends the orb. If the global halfword is still 0, it is set to 1
        // and 8 goes into the next halfword. The entity is destroyed either way.
        L_0x8017EB30:
            c.V0 = mem.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) goto L_0x8017EB84;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12150u;
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0u) goto L_0x8017EB64;
            c.V0 = 1u;
            mem.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 12152u, (ushort)c.V0);
        // Shared by the end-of-life path and by setup when no slot was returned.
        L_0x8017EB64:
            c.A0 = c.S1;
            c.RA = 2149349056u;
            DestroyEntity_no2(c, m);
            goto L_0x8017E86C;
        // While signed +26 is below 256, +28 grows by 16 and its new value is also written to +26.
        // For example, 240 becomes 256 in both fields, and growth stops there.
        L_0x8017EB84:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26u);
            c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
            if (c.V0 == 0u) goto L_0x8017EBC0;
            c.V0 = mem.ReadU16(c.S1 + 28u);
            c.V0 = (c.V0 + 16) & 0xffffffff;
            mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
        // +126 climbs by 2 until it reaches 512, and +128 climbs by 4 from 1024 to 2048. Each ramp
        // takes 256 update frames from its setup value. The unsigned compares stop both ramps once
        // they reach their limits.
        L_0x8017EBC0:
            c.V0 = mem.ReadU16(c.S1 + 126u);
            c.V0 = (c.V0 < 512u) ? 1u : 0u;
            if (c.V0 == 0u) goto L_0x8017EBF4;
            c.V0 = mem.ReadU16(c.S1 + 126u);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
        L_0x8017EBF4:
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = (c.V0 < 2048u) ? 1u : 0u;
            if (c.V0 == 0u) goto L_0x8017EC30;
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = (c.V0 + 4) & 0xffffffff;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // The angle is measured to the same fixed entity used at setup. The routine takes +126,
        // the current heading at +124 and that angle; its result becomes the new heading. That
        // heading and the speed at +128 go to UnkEntityFunc0_no2.
        L_0x8017EC30:
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13272u;
            c.A0 = c.S1;
            c.RA = 2149349192u;
            GetAngleBetweenEntities_no2(c, m);
            c.A0 = mem.ReadU16(c.S1 + 126u);
            c.A1 = mem.ReadU16(c.S1 + 124u);
            c.A2 = c.V0 & 65535u;
            c.RA = 2149349208u;
            Dispatcher.Call(c, m, 2149304076u);
            c.A1 = mem.ReadU16(c.S1 + 128u);
            c.A0 = c.V0 & 65535u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.RA = 2149349224u;
            UnkEntityFunc0_no2(c, m);
            c.A0 = c.S1;
            c.RA = 2149349232u;
            // Moves the entity first, so the record filled in below uses this frame's position at
            // +2 and +6.
            MoveEntity_no2(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8076u;
            // Recomputes the record as base+28652 + 52*slot. Its offset 50 is the same halfword
            // setup set to 8, and it is cleared at the end of this frame.
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A1 = c.S1;
            c.V0 = (c.V1 << 1) & 0xffffffff;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = (c.V0 + c.V1) & 0xffffffff;
            c.RA = 2149349284u;
            // S0 is set before this call and read after it, so the code relies on the callee
            // leaving S0 unchanged.
            Dispatcher.Call(c, m, 2149301340u);
            c.V0 = 24u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 404u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            // Picks a row of eight halfwords: ((+86<<3)-8)&0xFFFF, times 2 bytes. For example, +86
            // = 1 gives offset 0, and +86 = 3 gives offset 32.
            c.V0 = mem.ReadU16(c.S1 + 86u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 7980u;
            c.V0 = (c.V0 << 3) & 0xffffffff;
            c.V0 = (c.V0 - 8) & 0xffffffff;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 << 1) & 0xffffffff;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            // Four corners sit 12 bytes apart at record offsets 8, 20, 32 and 44, each an x,y
            // halfword pair. The first corner is the entity position plus row entries 0 and 1.
            // Entries 2 and 3 are added to that corner's x and y to give the far edges.
            c.V1 = mem.ReadU16(c.S1 + 2u);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            c.V1 = (c.V1 + c.A0) & 0xffffffff;
            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S1 + 6u);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            c.V1 = (c.V1 + c.A0) & 0xffffffff;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 8u);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            c.V1 = (c.V1 + c.A0) & 0xffffffff;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 10u);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            c.V1 = (c.V1 + c.A0) & 0xffffffff;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
            // The low bytes of row entries 4 to 7 go into the two bytes after each corner. The
            // four corners pair entries 4 or 6 with entries 5 or 7.
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            mem.WriteU8(c.S0 + 36u, (byte)c.V1);
            mem.WriteU8(c.S0 + 12u, (byte)c.V1);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = (c.V0 + 2) & 0xffffffff;
            mem.WriteU8(c.S0 + 25u, (byte)c.V1);
            mem.WriteU8(c.S0 + 13u, (byte)c.V1);
            c.V1 = mem.ReadU8(c.V0);
            mem.WriteU8(c.S0 + 48u, (byte)c.V1);
            mem.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.V0 = mem.ReadU8(c.V0 + 2);
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            // Copies entity +36 into record +38 and clears record +50, undoing the 8 written at
            // setup.
            c.V0 = mem.ReadU16(c.S1 + 36u);
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 50u, (ushort)0);
        // Single exit for every path: restores RA, S1 and S0 and releases the 32-byte frame.
        L_0x8017E86C:
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP += 32u;
            }


        /// <summary>
        /// A0 is the entity. State 0 fills twelve consecutive 52-byte records starting at the
        /// reserved slot. State 1 ages the entity and steps all twelve records. Other states
        /// return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_no2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 40-byte frame saves S0 to S4 and RA. Each is restored at L_0x8017C6D0.
            c.SP -= 40u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto L_0x8017C1F4;
            if (c.V1 != c.V0) goto L_0x8017C6D0;
            goto L_0x8017C530;
        // Reserves a slot through the function pointer, with arguments 17 and 12. A result that
        // sign-extends to -1 jumps to the destroy path.
        L_0x8017C1F4:
            c.A0 = 17u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14368u);
            c.A1 = 12u;
            c.RA = 2149349620u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (c.V0 << 16) & 0xffffffff;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0) goto L_0x8017C7AC;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2092u;
            // S3 starts a sweep at 768 and S2 counts 12 records. S0 points 50 bytes into the first
            // record, so the negative offsets below address that record's fields.
            c.S3 = 768u;
            c.RA = 2149349656u;
            InitializeEntity_no2(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28702u;
            c.V0 = (c.S2 << 1) & 0xffffffff;
            c.V0 = (c.V0 + c.S2) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V0 = (c.V0 + c.S2) & 0xffffffff;
            mem.WriteU32(c.S1 + 100u, c.S2);
            c.S2 = 12u;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.S0 = (c.V0 + c.A0) & 0xffffffff;
            // S4, the entity's +48 halfword, selects one of two directions both for the per-record
            // values and for the entity's own motion after the loop.
            c.S4 = mem.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            // Initial entity values: +60 = 1, lifetime +124 = 48, byte +71 = 8, +36 = 192, and +84
            // and byte +70 cleared. The flags word at +52 gets bit 0x800000.
            mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 48u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            mem.WriteU16(c.S1 + 84u, (ushort)0);
            mem.WriteU8(c.S1 + 70u, (byte)0);
            c.V0 = (c.V0 | c.V1) & 0xffffffff;
            mem.WriteU32(c.S1 + 52u, c.V0);
        // Loop body for one record. Interrupts.Poll runs at the top of each pass.
        L_0x8017C25C:
                Interrupts.Poll(c, m);
            c.RA = 2149349764u;
            // Each random-looking call result is masked to 0..7 and then has 5 subtracted. This
            // places the record's x and y between 5 below and 2 above the entity's.
            Dispatcher.Call(c, m, 2149287700u);
            c.V0 = c.V0 & 0x7;
            c.V1 = mem.ReadU16(c.S1 + 2u);
            c.V0 = (c.V0 - 5) & 0xffffffff;
            c.V1 = (c.V1 + c.V0) & 0xffffffff;
            mem.WriteU16(c.S0 - 42, (ushort)c.V1);
            c.RA = 2149349788u;
            Dispatcher.Call(c, m, 2149287700u);
            c.V1 = 4u;
            c.V0 = c.V0 & 0x7;
            c.A0 = mem.ReadU16(c.S1 + 6u);
            c.V0 = (c.V0 - 5) & 0xffffffff;
            // Clears record +16 to +23 and sets bytes +12 and +13 to 4. The update loop counts
            // those bytes down.
            mem.WriteU32(c.S0 - 34, 0u); mem.WriteU32(c.S0 - 30, 0u);
            mem.WriteU8(c.S0 - 38, (byte)c.V1);
            mem.WriteU8(c.S0 - 37, (byte)c.V1);
            c.A0 = (c.A0 + c.V0) & 0xffffffff;
            // With S4 nonzero, A0 = S3+3264, which runs from 4032 down to 3328 over the twelve
            // records. Otherwise A0 = 2880-S3, which runs from 2112 up to 2816. Both branches make
            // a call whose result is used after the join.
            if (c.S4 == 0u) goto L_0x8017C350;
            mem.WriteU16(c.S0 - 40, (ushort)c.A0);
            c.RA = 2149349840u;
            Dispatcher.Call(c, m, 2149287700u);
            c.A0 = c.S3 + 3264u;
            goto L_0x8017C368;
        L_0x8017C350:
            mem.WriteU16(c.S0 - 40, (ushort)c.A0);
            c.RA = 2149349856u;
            Dispatcher.Call(c, m, 2149287700u);
            c.A0 = 2880u;
            c.A0 = c.A0 - c.S3;
        // A1 = (r&15)*16 + 384, so it lies in 384..624. A0 and A1 then go to UnkEntityFunc0_no2.
        L_0x8017C368:
            c.V0 = c.V0 & 0xf;
            c.V0 = (c.V0 << 4) & 0xffffffff;
            c.A1 = c.V0 + 384u;
            c.RA = 2149349880u;
            UnkEntityFunc0_no2(c, m);
            // The entity's words at +8 and +12, read after that call, are copied into record +24
            // and +28.
            c.V0 = mem.ReadU32(c.S1 + 8u);
            mem.WriteU32(c.S0 - 26, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.A0 = mem.ReadU32(c.S0 - 26);
            // Adding 63 before the arithmetic shift by 6 makes the divide by 64 truncate toward
            // zero for negatives. For example, -100 gives -37>>6 = -1, not -2. Record +40 gets the
            // negated quotient.
            if ((int)c.A0 >= 0) goto L_0x8017C3E0;
            mem.WriteU32(c.S0 - 22, c.V0);
            c.A0 = (c.A0 + 63) & 0xffffffff;
            goto L_0x8017C3EC;
        L_0x8017C3E0:
            mem.WriteU32(c.S0 - 22, c.V0);
        // The high half of the product with 0x2AAAAAAB, shifted right by 3, divides by 48.
        // Subtracting the sign word (-1 when negative) truncates toward zero. For example, 480
        // gives 80, then 10. Record +44 = 3072 minus that quotient.
        L_0x8017C3EC:
            c.V0 = 715784192u;
            c.V1 = mem.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 43691u;
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // S3 drops 64 per record, from 768 to 64 over twelve. The loop exits when S2 reaches
            // zero.
            c.S3 = c.S3 - 64u;
            c.S2 = (c.S2 - 1) & 0xffffffff;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU32(c.S0 - 10, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = (c.V0 - c.V1) & 0xffffffff;
            c.V0 = 0u - c.V0;
            c.V0 = (c.V0 + 3072u) & 0xffffffff;
            mem.WriteU32(c.S0 - 6, c.V0);
            c.RA = 2149349984u;
            Dispatcher.Call(c, m, 2149287700u);
            // A countdown of (r&7)+7, in 7..14, is stored both as the live counter at +32 and as
            // its reload value at +34.
            c.V0 = c.V0 & 7u;
            c.V0 = (c.V0 + 7) & 0xffffffff;
            mem.WriteU16(c.S0 - 16, (ushort)c.V0);
            mem.WriteU16(c.S0 - 18, (ushort)c.V0);
            c.V0 = 128u;
            mem.WriteU8(c.S0 - 46, (byte)c.V0);
            c.V0 = 16u;
            mem.WriteU8(c.S0 - 44, (byte)c.V0);
            mem.WriteU8(c.S0 - 45, (byte)0);
            c.V1 = mem.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            // Record +50 = 2, +4 = 128, +6 = 16 and +5 = 0. The entity's +36 is copied to record
            // +38 on each pass.
            mem.WriteU16(c.S0, (ushort)c.V0);
            if (c.S2 == 0u) goto L_0x8017C4CC;
            mem.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.S0 = c.S0 + 52u;
            goto L_0x8017C25C;
        // With S4 nonzero the entity's +8 starts at 0x14000 (81920) and +128 at -512. Otherwise
        // they start at -81920 and +512. Adding +128 each frame brings +8 to zero after 160
        // frames; +12 is zeroed.
        L_0x8017C4CC:
            mem.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.V0 = 65536u;
            if (c.S4 == 0u) goto L_0x8017C50C;
            c.V0 = c.V0 | 16384u;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 4294966784u;
            goto L_0x8017C518;
        L_0x8017C50C:
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 49152u;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 512u;
        L_0x8017C518:
            mem.WriteU32(c.S1 + 128u, c.V0);
            mem.WriteU32(c.S1 + 12u, 0u);
            goto L_0x8017C6D0;
        // Lifetime countdown: 48 from setup reaches zero on the 48th update, which destroys the
        // entity. Setup's slot failure jumps to the same destroy label.
        L_0x8017C530:
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = (c.V0 - 1) & 0xffffffff;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = (c.V0) & 0xffffu;
            if (c.V0 != 0u) goto L_0x8017C598;
        L_0x8017C7AC:
            c.A0 = c.S1;
            c.RA = 2149350136u;
            DestroyEntity_no2(c, m);
            goto L_0x8017C6D0;
        // +60 at zero skips straight to the record step. If bit 0x2000000 of the global word is
        // clear, +60 is cleared instead of moving the entity.
        L_0x8017C598:
            c.V0 = mem.ReadU16(c.S1 + 60u);
            c.V1 = 33554432u;
            if (c.V0 == 0u) goto L_0x8017C8E8;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            c.A0 = c.S1;
            if (c.V0 == 0u) goto L_0x8017C7DC;
            c.V0 = mem.ReadU32(c.S1 + 8u);
            c.V1 = mem.ReadU32(c.S1 + 128u);
            // Adds +128 to +8 and moves the entity. The x change is made non-negative using the
            // sign of its low 16 bits. For example, old 100 and new 103 give -3, then 3.
            c.S0 = mem.ReadU16(c.S1 + 2u);
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149350208u;
            MoveEntity_no2(c, m);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = (c.S0 - c.V0) & 0xffffffff;
            c.V0 = (c.V1 << 16) & 0xffffffff;
            c.S0 = c.V1;
            if ((int)c.V0 >= 0) goto L_0x8017C6AC;
            c.S0 = 0u - c.V1;
        // While lifetime is 17 or more, +126 accumulates the distance moved. Byte +70 = +126/2 and
        // +71 = +126/4 + 8; for example, 40 gives 20 and 18. Below 17, +60 is cleared and this
        // growth stops.
        L_0x8017C6AC:
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = (c.V0 < 17u) ? 1u : 0u;
            if (c.V0 != 0u) goto L_0x8017C6E4;
            c.V0 = mem.ReadU16(c.S1 + 126u);
            c.V0 = (c.S0 + c.V0) & 0xffffffff;
            mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 126u);
            c.V1 = mem.ReadU16(c.S1 + 126u);
            c.V0 = (c.V0 >> 1) & 0xffffu;
            c.V1 = (c.V1 >> 2) & 0xffffu;
            c.V1 = (c.V1 + 8) & 0xffffffff;
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            mem.WriteU8(c.S1 + 71u, (byte)c.V1);
            goto L_0x8017C73C;
        L_0x8017C6E4:
            mem.WriteU16(c.S1 + 60u, (ushort)0);
        // The +72 handling matches the orb's, plus a pointer call with 60 and 4 whose nonzero
        // result doubles the 8 to 16. The word at global +12080 is incremented on both paths
        // before +60 is cleared.
        L_0x8017C73C:
            c.V0 = mem.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) goto L_0x8017C8E8;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12150u;
            c.V0 = mem.ReadU16(c.V1);
            c.A0 = 60u;
            if (c.V0 != 0u) goto L_0x8017C7F4;
            c.V0 = 1u;
            mem.WriteU16(c.V1, (ushort)c.V0);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14236);
            c.V0 = 8u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 12152u, (ushort)c.V0);
            c.A1 = 4u;
            c.RA = 2149350384u;
            Dispatcher.Call(c, m, c.V1);
            if (c.V0 == 0u) goto L_0x8017C7F4;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12152);
            c.V0 = (c.V0 << 1) & 0xffffffff;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 12152u, (ushort)c.V0);
        L_0x8017C7F4:
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12080u;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = (c.V0 + 1) & 0xffffffff;
            mem.WriteU32(c.V1, c.V0);
        L_0x8017C7DC:
            mem.WriteU16(c.S1 + 60u, (ushort)0);
        // A2 points 32 bytes into the first record. The loop steps twelve records, 52 bytes apart.
        L_0x8017C8E8:
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28684u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.S2 = 12u;
            c.V0 = (c.V1 << 1) & 0xffffffff;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.A2 = (c.V0 + c.A0) & 0xffffffff;
        // The x,y halfwords are written two bytes into the words at +16 and +20, the upper halves
        // on the little-endian layout. The code adds +40 and +44 into +24 and +28, then adds those
        // into +16 and +20. The upper halves are read back into +8 and +10, so positions keep a
        // fractional low half.
        L_0x8017C93C:
                Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 - 24);
            c.V1 = mem.ReadU16(c.A2 - 22);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU16(c.A2 - 14, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.A2 - 8);
            mem.WriteU16(c.A2 - 10, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.A2 - 4);
            c.V0 = (c.V0 + c.A0) & 0xffffffff;
            mem.WriteU32(c.A2 - 8, c.V0);
            c.V0 = mem.ReadU32(c.A2 - 16);
            c.A0 = mem.ReadU32(c.A2 - 8);
            c.V1 = (c.V1 + c.A1) & 0xffffffff;
            mem.WriteU32(c.A2 - 4, c.V1);
            c.V1 = mem.ReadU32(c.A2 - 12);
            c.A1 = mem.ReadU32(c.A2 - 4);
            c.V0 = (c.V0 + c.A0) & 0xffffffff;
            mem.WriteU32(c.A2 - 16, c.V0);
            // The counter at +32 is decremented. When it hits zero and byte +12 is nonzero, both
            // +12 and +13 drop by one. The counter reloads from +34, and x,y gain 1 whenever +12
            // becomes even. Starting from 4: 3, then 2 (shift), then 1, then 0 (shift).
            c.A0 = mem.ReadU16(c.A2 - 14);
            c.V0 = mem.ReadU16(c.A2);
            c.V1 = (c.V1 + c.A1) & 0xffffffff;
            mem.WriteU32(c.A2 - 12, c.V1);
            c.V1 = mem.ReadU16(c.A2 - 10);
            c.V0 = (c.V0 - 1) & 0xffffffff;
            mem.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = (c.V0 << 16) & 0xffffffff;
            mem.WriteU16(c.A2 - 24, (ushort)c.A0);
            mem.WriteU16(c.A2 - 22, (ushort)c.V1);
            if (c.V0 != 0u) goto L_0x8017CA54;
            c.V0 = mem.ReadU8(c.A2 - 20);
            if (c.V0 == 0u) goto L_0x8017CA54;
            c.V0 = mem.ReadU8(c.A2 - 19);
            c.V1 = mem.ReadU8(c.A2 - 20);
            c.V0 = (c.V0 - 1) & 0xffffffff;
            c.V1 = (c.V1 + 255) & 0xffffffff;
            mem.WriteU8(c.A2 - 20, (byte)c.V1);
            c.V1 = c.V1 & 1u;
            mem.WriteU8(c.A2 - 19, (byte)c.V0);
            if (c.V1 != 0u) goto L_0x8017CA4C;
            c.V0 = mem.ReadU16(c.A2 - 24);
            c.V1 = mem.ReadU16(c.A2 - 22);
            c.V0 = (c.V0 + 1) & 0xffffffff;
            c.V1 = (c.V1 + 1) & 0xffffffff;
            mem.WriteU16(c.A2 - 24, (ushort)c.V0);
            mem.WriteU16(c.A2 - 22, (ushort)c.V1);
        L_0x8017CA4C:
            c.V0 = mem.ReadU16(c.A2 + 2);
            mem.WriteU16(c.A2, (ushort)c.V0);
        // Repeats for all twelve records, then falls into the exit.
        L_0x8017CA54:
            c.S2 = (c.S2 - 1) & 0xffffffff;
            if (c.S2 == 0u) goto L_0x8017CA80;
            c.A2 = c.A2 + 52u;
            goto L_0x8017C93C;
        L_0x8017CA80:
            c.A2 = c.A2 + 52u;
        // Single exit: restores RA and S4 to S0 and releases the 40-byte frame.
        L_0x8017C6D0:
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP += 40u;
        }

    /// <summary>
    /// A0 is the entity. A 20-byte table row chosen by +48 supplies one-time setup when +44 is 0
    /// and a pointer passed on every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_no2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            // Row address = base + 20*(+48) via (v*4+v)*4. For example, +48 = 3 gives offset 60.
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.A0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = (c.V1 << 2) & 0xffffffff;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (c.V0 << 2) & 0xffffffff;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 8112u;
            c.S1 = (c.V0 + c.V1) & 0xffffffff;
            // A nonzero +44 skips setup and only makes the final call.
            if (c.A0 != 0u) goto L_0x8017E5F8;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2164u;
            c.RA = 2149350804u;
            InitializeEntity_no2(c, m);
            // Copies row halfwords 0, 2, 4 and 6 into +84, +36, +90 and +22. Row bytes 8 and 10 go
            // into +25 and +24.
            c.V0 = mem.ReadU16(c.S1 + 0u);
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 4u);
            mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 8u);
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 10u);
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            // The row word at +12 replaces the flags at +52 only when it is nonzero. A zero leaves
            // whatever InitializeEntity_no2 set.
            c.V0 = mem.ReadU32(c.S1 + 12u);
            if (c.V0 == 0u) goto L_0x8017E596;
            mem.WriteU32(c.S0 + 52u, c.V0);
        // For +48 of 5 or more, +30 is set to 2048 and bit 4 is ORed into byte +25.
        L_0x8017E596:
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
            if (c.V0 == 0u) goto L_0x8017E5CC;
            c.V1 = 2048u;
            goto L_0x8017E5F8;
        L_0x8017E5CC:
            c.V1 = 2048u;
            c.V0 = mem.ReadU8(c.S0 + 25u);
            mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.V0 = c.V0 | 4u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        // Runs on every call. The row's word +16 and the entity go to the routine the orb also
        // calls, which the orb calls with a fixed table address instead.
        L_0x8017E5F8:
            c.A0 = mem.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149350944u;
            Dispatcher.Call(c, m, 2149301340u);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
