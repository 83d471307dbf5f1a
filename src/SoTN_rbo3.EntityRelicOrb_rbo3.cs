/*
 * Updates one entity per call, picking a case from a jump table indexed by the step halfword at
 * +44 of the entity whose address arrives in A0. The orb cases keep the entity in S1: they claim a
 * free entry in a 31-entry halfword slot table and a node chain through a function pointer, render
 * two zero-terminated strings into a shared scratch buffer with BlitChar_rbo3, upload it with
 * LoadTPage, reshape the chain's nodes over timed steps and finally destroy the orb. The other
 * cases work on the entity in S0: they read a width, a height and a string through a byte pointer
 * at +124, place nodes around the entity position, grow them and destroy the entity after the
 * limit in +48. Orb cases that end with break fall through to UpdateOrbSprites, which spawns and
 * fades short-lived nodes from the same chain, and then to RestoreFrame; the S0 cases restore
 * through RestoreTextEntityFrame.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo3
{
/// <summary>
/// Entry point for one update; A0 must hold the entity address. Every path except the default
/// dispatch pops the 80-byte frame opened below through RestoreFrame or RestoreTextEntityFrame
/// before returning.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRelicOrb_rbo3(CpuContext c, IMemory m)
{
var memory = (PSMemory)m;
// Saves RA and S0–S5 into the new 80-byte frame, keeps the entity address in S1 and reads the
// halfword at +48, which is masked into S4 below.
c.SP -= 80; memory.WriteU32(c.SP + 52, c.S1); c.S1 = c.A0; memory.WriteU32(c.SP + 72, c.RA); memory.WriteU32(c.SP + 68, c.S5); memory.WriteU32(c.SP + 64, c.S4); memory.WriteU32(c.SP + 60, c.S3); memory.WriteU32(c.SP + 56, c.S2); memory.WriteU32(c.SP + 48, c.S0); c.V0 = (uint)memory.ReadU16(c.S1 + 48);
c.V1 = (uint)memory.ReadU16(c.S1 + 44);
// Bit 15 is dropped, so S4 is an index from 0 to 32767; it selects a byte in a flag table, a
// 16-byte record (S4*16) in a table reached through a pointer, and is passed to a function pointer
// in one case.
c.S4 = c.V0 & 0x7FFFu;
// Steps 1 to 4 are forced to step 5 when the byte at +72 is nonzero; step 0 and steps 5 and above
// are left alone. V1 is reloaded so the checks below see the new step.
if (c.V1 != 0)
{
    c.V0 = c.V1 < 5 ? 1u : 0u;
    if (c.V0 != 0)
    {
        c.V0 = (uint)memory.ReadU8(c.S1 + 72);
        if (c.V0 != 0)
        {
            c.V0 = 5;
            memory.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V1 = (uint)memory.ReadU16(c.S1 + 44);
        }
    }
}
// Steps 10 and above run no case at all, only the sprite update and the frame restore.
c.V0 = c.V1 < 10 ? 1u : 0u;
if (c.V0 == 0)
{
    c.V0 = c.V1 << 2;
    UpdateOrbSprites();
    RestoreFrame();
    return;
}
// Each step reads a 4-byte entry of a jump table at 2149122048 + 4076 + step*4, and the loaded
// target picks the case, so which step runs which case is set by that table. Example: step 3 reads
// the word at offset 12 of the table.
c.V0 = c.V1 << 2;
c.At = 2149122048u;
c.At = c.At + c.V0;
c.V0 = (uint)memory.ReadU32(c.At + 4076);
uint jumpTarget = c.V0;
switch (jumpTarget)
{
// Claims a slot and a node chain for the orb. If bit 0 of the flag byte for index S4 is already
// set, the orb destroys itself at once; if no slot or chain is available it writes step 0 and
// returns.
case 2149159680u:
{
    c.V0 = c.S4 & 0xFFFFu;
    c.At = 2148073472u;
    c.At = c.At + c.V0;
    c.V0 = (uint)memory.ReadU8(c.At + 31076);
    c.V0 = c.V0 & 1u;
    if (c.V0 != 0)
    {
        DestroyOrb();
        RestoreFrame();
        return;
    }
    // InitializeEntity_rbo3 receives the fixed address 2149056512 + 1056 in A0; S0 starts at 0 as
    // the slot counter for the scan below.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1056;
    c.S0 = 0u;
    c.RA = 2149159728;
    InitializeEntity_rbo3(c, m);
    c.S5 = 2149187584u;
    c.S5 = c.S5 + 1520;
    c.V0 = c.S0 << 16;
    // Scans the halfword table at S5 for the first zero entry. Each pass sign-extends the 16-bit
    // counter and shifts it into a byte offset (count*2). The scan stops at a zero entry or once
    // the counter reaches 31, so only entries 0 to 30 are examined.
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = (uint)memory.ReadU16(c.V0);
        if (c.V0 == 0) break;
        c.V0 = c.S0 + 1u;
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 31 ? 1u : 0u;
        if (c.V0 == 0) break;
        c.V0 = c.S0 << 16;
    }
    // S3 is the slot index; a value of 31 means no entry was zero, and the orb then writes step 0
    // and returns.
    c.V0 = c.S0 << 16;
    c.S3 = (uint)((int)c.V0 >> 16);
    c.V0 = (int)c.S3 < 31 ? 1u : 0u;
    c.A0 = 4;
    if (c.V0 == 0)
    {
        memory.WriteU16(c.S1 + 44, (ushort)0);
        RestoreFrame();
        return;
    }
    // Calls the function pointer stored at 2147745792 - 14408 with A0 = 4 and A1 = 7. Its result,
    // sign-extended from 16 bits, is used below as the index of a 52-byte record, and -1 is
    // treated as failure.
    c.V0 = 2147745792u;
    c.V0 = (uint)memory.ReadU32(c.V0 - 14408);
    c.A1 = 7;
    c.RA = 2149159828;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.S2 = (uint)((int)c.V0 >> 16);
    c.V0 = 4294967295u;
    c.V1 = 8388608u;
    if (c.S2 == c.V0)
    {
        memory.WriteU16(c.S1 + 44, (ushort)0);
        RestoreFrame();
        return;
    }
    // Records the id at +100 and the slot at +140, and sets bit 23 (0x800000) of the flags word at
    // +52.
    c.V0 = (uint)memory.ReadU32(c.S1 + 52);
    memory.WriteU32(c.S1 + 100, c.S2);
    memory.WriteU16(c.S1 + 140, (ushort)c.S0);
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52, c.V0);
    // Marks the claimed slot busy by writing 16 into its table entry; the moving case rewrites 16
    // every frame, so the entry stays nonzero while the orb lives.
    c.V0 = c.S3 << 1;
    c.V0 = c.V0 + c.S5;
    c.V1 = 16;
    memory.WriteU16(c.V0, (ushort)c.V1);
    // Looks up the 16-byte record for index S4 in the table whose address is stored at 2147745792
    // - 14256, and passes its halfwords at +8 and +10, with the slot in A2, to the function
    // pointer at 2147745792 - 14292.
    c.V1 = 2147745792u;
    c.V1 = (uint)memory.ReadU32(c.V1 - 14256);
    c.V0 = c.S4 << 4;
    c.V0 = c.V0 + c.V1;
    c.A0 = (uint)memory.ReadU16(c.V0 + 8);
    c.A1 = (uint)memory.ReadU16(c.V0 + 10);
    c.V0 = 2147745792u;
    c.V0 = (uint)memory.ReadU32(c.V0 - 14292);
    c.A2 = c.S3;
    c.RA = 2149159936;
    Dispatcher.Call(c, m, c.V0);
    // Computes id*52 with shifts and adds: 2*id + id = 3*id, times 4 is 12*id, plus id is 13*id,
    // times 4 is 52*id. Example: id 3 gives 156. A2 becomes that record's address in the array at
    // 2148007936 + 28652.
    c.V0 = c.S2 << 1;
    c.V0 = c.V0 + c.S2;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S2;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652;
    c.A2 = c.V0 + c.V1;
    c.A3 = 0u;
    // Walks the chain from that record, following the next-node address kept in each node's first
    // word until it is zero. The first node gets values derived from the slot; every later node
    // only gets 8 at +50.
    if (c.A2 != 0)
    {
        // T1 = slot + 464; T0 and A1 put (slot & 7) * 16 in the high nibble, ORed with 1 and 15;
        // A0 and V1 OR (slot & 24) * 2 into 129 and 143. Example: slot 10 gives T1 474, T0 33, A1
        // 47, A0 145, V1 159.
        c.T3 = 8;
        c.T2 = 26;
        c.T1 = c.S0 + 464u;
        c.V1 = c.S0;
        c.V0 = c.V1 & 7u;
        c.V0 = c.V0 << 4;
        c.T0 = c.V0 | 1u;
        c.A1 = c.V0 | 15u;
        c.V1 = c.V1 & 24u;
        c.V1 = c.V1 << 1;
        c.A0 = c.V1 | 129u;
        c.V1 = c.V1 | 143u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = 6;
            if (c.A3 == 0)
            {
                memory.WriteU16(c.A2 + 26, (ushort)c.T2);
                memory.WriteU16(c.A2 + 14, (ushort)c.T1);
                memory.WriteU8(c.A2 + 36, (byte)c.T0);
                memory.WriteU8(c.A2 + 12, (byte)c.T0);
                memory.WriteU8(c.A2 + 48, (byte)c.A1);
                memory.WriteU8(c.A2 + 24, (byte)c.A1);
                memory.WriteU8(c.A2 + 25, (byte)c.A0);
                memory.WriteU8(c.A2 + 13, (byte)c.A0);
                memory.WriteU8(c.A2 + 49, (byte)c.V1);
                memory.WriteU8(c.A2 + 37, (byte)c.V1);
                memory.WriteU16(c.A2 + 50, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.A2 + 50, (ushort)c.T3);
            }
            c.V0 = 126;
            memory.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.A2 = (uint)memory.ReadU32(c.A2);
            if (c.A2 == 0) break;
            c.A3 = c.A3 + 1u;
        }
        c.A3 = c.A3 + 1u;
    }
    // Starts the bobbing motion: halfword +4 gets 0x8000 (the low half of 0xFFFF8000), the word at
    // +12 starts at 16384, the countdown at +144 at 64, and the per-frame delta at +148 at -512.
    c.V0 = 4294934528u;
    memory.WriteU16(c.S1 + 4, (ushort)c.V0);
    c.V0 = 16384u;
    memory.WriteU32(c.S1 + 12, c.V0);
    c.V0 = 64u;
    memory.WriteU16(c.S1 + 144, (ushort)c.V0);
    c.V0 = 4294966784u;
    memory.WriteU32(c.S1 + 148, c.V0);
    break;
}
// Bobs the orb by adding the delta at +148 to the word at +12 each frame while +144 counts down;
// at 0 the countdown resets to 64 and the delta flips sign. Example: starting at 16384 with -512,
// +12 is -16384 after 64 frames, then climbs back by 512 per frame.
case 2149160144u:
{
    c.V0 = (uint)memory.ReadU32(c.S1 + 12);
    c.V1 = (uint)memory.ReadU16(c.S1 + 144);
    c.A0 = (uint)memory.ReadU32(c.S1 + 148);
    c.V1 = c.V1 - 1u;
    c.V0 = c.V0 + c.A0;
    memory.WriteU16(c.S1 + 144, (ushort)c.V1);
    c.V1 = c.V1 & 0xFFFFu;
    memory.WriteU32(c.S1 + 12, c.V0);
    if (c.V1 == 0)
    {
        c.V0 = (uint)memory.ReadU32(c.S1 + 148);
        c.V1 = 64u;
        memory.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V0 = 0u - c.V0;
        memory.WriteU32(c.S1 + 148, c.V0);
    }
    // After MoveEntity_rbo3, rewrites 16 into this orb's slot entry, using the sign-extended slot
    // index kept at +140.
    c.RA = 2149160208;
    MoveEntity_rbo3(c, m);
    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 140);
    c.V1 = 16u;
    c.V0 = c.V0 << 1;
    c.At = 2149187584u;
    c.At = c.At + c.V0;
    memory.WriteU16(c.At + 1520, (ushort)c.V1);
    break;
}
// Calls the function pointer at 2147745792 - 14264 with the index and 8192, sets bit 16 (0x10000)
// of the flags at +52, and clears a 64 by 16 area at (0, 256) with ClearImage, using a rectangle
// of x, y, w, h halfwords built at SP+32.
case 2149160240u:
{
    c.S0 = c.S4 & 0xFFFFu;
    c.A0 = c.S0;
    c.V0 = 2147745792u;
    c.V0 = (uint)memory.ReadU32(c.V0 - 14264);
    c.A1 = 8192u;
    c.RA = 2149160268;
    Dispatcher.Call(c, m, c.V0);
    c.A0 = c.SP + 32u;
    c.A1 = 0u;
    c.A2 = 0u;
    c.A3 = 0u;
    c.V0 = (uint)memory.ReadU32(c.S1 + 52);
    c.V1 = 65536u;
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52, c.V0);
    c.V0 = 256;
    memory.WriteU16(c.SP + 34, (ushort)c.V0);
    c.V0 = 64;
    memory.WriteU16(c.SP + 36, (ushort)c.V0);
    c.V0 = 16;
    memory.WriteU16(c.SP + 32, (ushort)0);
    memory.WriteU16(c.SP + 38, (ushort)c.V0);
    c.RA = 2149160384;
    SoTN_main.ClearImage(c, m);
    c.A3 = 0u;
    c.T0 = 16;
    c.A0 = 128;
    // A2 is the address of this orb's 52-byte record; this loop sets up exactly three nodes along
    // its chain, with A3 counting 0, 1, 2.
    c.V1 = (uint)memory.ReadU32(c.S1 + 100);
    c.A1 = 167;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652;
    c.A2 = c.V0 + c.V1;
    do
    {
        Interrupts.Poll(c, m);
        c.V0 = 3;
        // Node 0 gets byte +7 = 6, 16 at +26, +8 and byte +25, halfword +10 = 160, byte +24 = 240,
        // +14 = 417 and +38 = 510, and V0 ends at 8, so its +50 becomes 8.
        if (c.A3 == 0)
        {
            c.V0 = 6;
            memory.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 160;
            memory.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = 240;
            memory.WriteU8(c.A2 + 24, (byte)c.V0);
            c.V0 = 417;
            memory.WriteU16(c.A2 + 14, (ushort)c.V0);
            c.V0 = 510;
            memory.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 8;
            memory.WriteU16(c.A2 + 26, (ushort)c.T0);
            memory.WriteU16(c.A2 + 8, (ushort)c.T0);
            memory.WriteU8(c.A2 + 12, (byte)0);
            memory.WriteU8(c.A2 + 13, (byte)0);
            memory.WriteU8(c.A2 + 25, (byte)c.T0);
        }
        else
        {
            // Nodes 1 and 2 get byte +7 = 3, halfwords +8/+20/+32/+44 = 128 and +10/+22/+34/+46 =
            // 167, and the twelve bytes at +4..+6, +16..+18, +28..+30 and +40..+42 cleared. One
            // byte group is then set to 128: +6/+18/+30/+42 for node 1 and +5/+17/+29/+41 for node
            // 2. Both get +38 = 509 and +50 = 17.
            memory.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 1u;
            memory.WriteU16(c.A2 + 44, (ushort)c.A0);
            memory.WriteU16(c.A2 + 32, (ushort)c.A0);
            memory.WriteU16(c.A2 + 20, (ushort)c.A0);
            memory.WriteU16(c.A2 + 8, (ushort)c.A0);
            memory.WriteU16(c.A2 + 46, (ushort)c.A1);
            memory.WriteU16(c.A2 + 34, (ushort)c.A1);
            memory.WriteU16(c.A2 + 22, (ushort)c.A1);
            memory.WriteU16(c.A2 + 10, (ushort)c.A1);
            memory.WriteU8(c.A2 + 40, (byte)0);
            memory.WriteU8(c.A2 + 28, (byte)0);
            memory.WriteU8(c.A2 + 16, (byte)0);
            memory.WriteU8(c.A2 + 4, (byte)0);
            memory.WriteU8(c.A2 + 41, (byte)0);
            memory.WriteU8(c.A2 + 29, (byte)0);
            memory.WriteU8(c.A2 + 17, (byte)0);
            memory.WriteU8(c.A2 + 5, (byte)0);
            memory.WriteU8(c.A2 + 42, (byte)0);
            memory.WriteU8(c.A2 + 30, (byte)0);
            memory.WriteU8(c.A2 + 18, (byte)0);
            memory.WriteU8(c.A2 + 6, (byte)0);
            if (c.A3 == c.V0)
            {
                memory.WriteU8(c.A2 + 42, (byte)c.A0);
                memory.WriteU8(c.A2 + 30, (byte)c.A0);
                memory.WriteU8(c.A2 + 18, (byte)c.A0);
                memory.WriteU8(c.A2 + 6, (byte)c.A0);
            }
            else
            {
                memory.WriteU8(c.A2 + 41, (byte)c.A0);
                memory.WriteU8(c.A2 + 29, (byte)c.A0);
                memory.WriteU8(c.A2 + 17, (byte)c.A0);
                memory.WriteU8(c.A2 + 5, (byte)c.A0);
            }
            c.V0 = 509;
            memory.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 17;
        }
        memory.WriteU16(c.A2 + 50, (ushort)c.V0);
        c.A2 = (uint)memory.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = (int)c.A3 < 3 ? 1u : 0u;
    } while (c.V0 != 0);
    c.V0 = (uint)memory.ReadU16(c.S1 + 44);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S1 + 44, (ushort)c.V0);
    break;
}
// Renders two strings into the buffer at 2148007936 - 4124 and uploads it. The clear loop counts
// A3 down from 3071 and stops once it goes negative, so it writes exactly 3072 bytes.
case 2149160688u:
{
    c.S0 = 0u;
    c.S3 = 2148007936u;
    c.S3 = c.S3 - 4124;
    c.V0 = c.S3;
    c.A0 = 2149056512u;
    c.A0 = (uint)memory.ReadU32(c.A0 + 4164);
    c.A3 = 3071;
    memory.WriteU16(c.SP + 40, (ushort)0);
    while (true)
    {
        Interrupts.Poll(c, m);
        memory.WriteU8(c.V0, (byte)0);
        c.A3 = c.A3 - 1u;
        if ((int)c.A3 < 0) break;
        c.V0 = c.V0 + 1u;
    }
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.SP + 40, (ushort)0);
    // S2 = S4*16 locates this index's 16-byte record. The first string comes from the pointer at
    // 2149056512 + 4164; at its zero terminator the walk switches once to the string whose pointer
    // is the record's first word, and the second terminator ends it. Example: index 2 uses the
    // record at offset 32.
    c.S2 = c.S4 << 4;
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = (uint)memory.ReadU8(c.A0);
        c.A1 = c.SP + 40u;
        if (c.V0 == 0)
        {
            if (c.S0 != 0)
            {
                c.S0 = 1u;
                break;
            }
            c.S0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = (uint)memory.ReadU32(c.V0 - 14256);
            c.V0 = c.S2 + c.V0;
            c.A0 = (uint)memory.ReadU32(c.V0);
            continue;
        }
        // BlitChar_rbo3 gets the string pointer in A0, the running cursor at SP+40 in A1, the
        // buffer in A2 and 192 in A3, and returns in V0 the pointer to continue from.
        c.A2 = c.S3;
        c.A3 = 192;
        c.RA = 2149160808;
        BlitChar_rbo3(c, m);
        c.A0 = c.V0;
    }
    // LoadTPage gets the buffer in A0, 0 in A1–A3, and 256, 384 and 16 in the stack words at
    // SP+16, SP+20 and SP+24 as further arguments.
    c.A0 = c.S3;
    c.A1 = 0u;
    c.A2 = 0u;
    c.A3 = 0u;
    c.V0 = 256;
    memory.WriteU32(c.SP + 16, c.V0);
    c.V0 = 384;
    memory.WriteU32(c.SP + 20, c.V0);
    c.V0 = 16;
    memory.WriteU32(c.SP + 24, c.V0);
    c.RA = 2149160860;
    SoTN_main.LoadTPage(c, m);
    // Resets the frame counter at +124 to 0 and keeps the final cursor at +126; another case later
    // sets a node's +8 to 128 minus this value.
    c.V0 = (uint)memory.ReadU16(c.S1 + 44);
    memory.WriteU16(c.S1 + 124, (ushort)0);
    c.V1 = (uint)memory.ReadU16(c.SP + 40);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S1 + 126, (ushort)c.V1);
    memory.WriteU16(c.S1 + 44, (ushort)c.V0);
    break;
}
// Runs for 8 frames on the first two nodes, whose first node pointer is loaded from the record.
// Node 0 moves +22 by -4 and +46 by +2 and spreads +32/+44 apart by 3 each; node 1 moves +22 by -2
// and +46 by +4 and spreads +8/+20 by 3. Example: +32 and +44 at 128 reach 104 and 152 after 8
// frames.
case 2149160888u:
{
    c.V1 = (uint)memory.ReadU32(c.S1 + 100);
    c.A3 = 0u;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936u;
    c.At = c.At + c.V0;
    c.A2 = (uint)memory.ReadU32(c.At + 28652);
    do
    {
        Interrupts.Poll(c, m);
        if (c.A3 == 0)
        {
            c.A0 = (uint)memory.ReadU16(c.A2 + 22);
            c.A1 = (uint)memory.ReadU16(c.A2 + 46);
            c.V0 = (uint)memory.ReadU16(c.A2 + 32);
            c.V1 = (uint)memory.ReadU16(c.A2 + 44);
            c.A0 = c.A0 - 4u;
            c.A1 = c.A1 + 2u;
            c.V0 = c.V0 - 3u;
            c.V1 = c.V1 + 3u;
            memory.WriteU16(c.A2 + 32, (ushort)c.V0);
            memory.WriteU16(c.A2 + 44, (ushort)c.V1);
        }
        else
        {
            c.A0 = (uint)memory.ReadU16(c.A2 + 22);
            c.A1 = (uint)memory.ReadU16(c.A2 + 46);
            c.V0 = (uint)memory.ReadU16(c.A2 + 8);
            c.V1 = (uint)memory.ReadU16(c.A2 + 20);
            c.A0 = c.A0 - 2u;
            c.A1 = c.A1 + 4u;
            c.V0 = c.V0 - 3u;
            c.V1 = c.V1 + 3u;
            memory.WriteU16(c.A2 + 8, (ushort)c.V0);
            memory.WriteU16(c.A2 + 20, (ushort)c.V1);
        }
        // +10 and +34 always receive the same values as +22 and +46.
        memory.WriteU16(c.A2 + 22, (ushort)c.A0);
        memory.WriteU16(c.A2 + 10, (ushort)c.A0);
        memory.WriteU16(c.A2 + 46, (ushort)c.A1);
        memory.WriteU16(c.A2 + 34, (ushort)c.A1);
        c.A2 = (uint)memory.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
    } while (c.V0 != 0);
    AdvanceOrbTimer();
    break;
}
// Moves the nodes over 8 frames using t = +124, which counts 0 to 7 because AdvanceOrbTimer ends
// the step when it reaches 8.
case 2149161064u:
{
    c.A3 = 0u;
    // A2 = 0x92492493, and from the HI word of A0*A2 the code forms q = (120*t)/7 rounded toward
    // zero: HI + A0, shifted right arithmetically by 2, minus the sign of A0. Example: t = 7 gives
    // A0 = 840 and q = 120; t = 1 gives 17.
    c.A2 = 2454257664u;
    c.A1 = (uint)memory.ReadU16(c.S1 + 124);
    c.A2 = c.A2 | 9363u;
    c.V0 = c.A1 + 1u;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.A0 = c.A1 << 4;
    c.A0 = c.A0 - c.A1;
    c.A0 = c.A0 << 3;
    long product = (long)(int)c.A0 * (long)(int)c.A2;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V0 = 128u;
    // T1 = 128 - 12*(t+1) and T0 = 128 + 12*(t+1); A1 = 2*t indexes the halfword tables at
    // 2149056512 + 4168, 4184, 4200 and 4216. Example: t = 7 gives T1 = 32 and T0 = 224.
    c.T1 = c.V0 - c.V1;
    c.T0 = c.V1 + 128u;
    c.V1 = (uint)memory.ReadU32(c.S1 + 100);
    c.A1 = c.A1 << 1;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936u;
    c.At = c.At + c.V0;
    c.A2 = (uint)memory.ReadU32(c.At + 28652);
    c.V0 = c.HI;
    c.V0 = c.V0 + c.A0;
    c.V0 = (uint)((int)c.V0 >> 2);
    c.A0 = (uint)((int)c.A0 >> 31);
    c.A0 = c.V0 - c.A0;
    do
    {
        Interrupts.Poll(c, m);
        c.V0 = c.A0 + 104u;
        // Node 0 gets +32 = 104 + q, +44 = 152 - q, +20 = T1 and +8 = T0; nodes 1 and 2 take the
        // mirrored set on +8, +20, +44 and +32. Each node's +10/+22 and +34/+46 come from the
        // tables plus 167, and one byte pair drops by 16 per frame. Example: t = 0 gives +32 = 104
        // and +44 = 152.
        if (c.A3 == 0)
        {
            memory.WriteU16(c.A2 + 32, (ushort)c.V0);
            c.V0 = 152;
            c.V0 = c.V0 - c.A0;
            memory.WriteU16(c.A2 + 20, (ushort)c.T1);
            memory.WriteU16(c.A2 + 8, (ushort)c.T0);
            memory.WriteU16(c.A2 + 44, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V0 = (uint)memory.ReadU16(c.At + 4184);
            c.V0 = c.V0 + 167u;
            memory.WriteU16(c.A2 + 22, (ushort)c.V0);
            memory.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = (uint)memory.ReadU8(c.A2 + 42);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V1 = (uint)memory.ReadU16(c.At + 4168);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            memory.WriteU8(c.A2 + 42, (byte)c.V0);
            memory.WriteU8(c.A2 + 30, (byte)c.V0);
        }
        else
        {
            memory.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = 152;
            c.V0 = c.V0 - c.A0;
            memory.WriteU16(c.A2 + 20, (ushort)c.V0);
            memory.WriteU16(c.A2 + 44, (ushort)c.T1);
            memory.WriteU16(c.A2 + 32, (ushort)c.T0);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V0 = (uint)memory.ReadU16(c.At + 4200);
            c.V0 = c.V0 + 167u;
            memory.WriteU16(c.A2 + 22, (ushort)c.V0);
            memory.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = (uint)memory.ReadU8(c.A2 + 17);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V1 = (uint)memory.ReadU16(c.At + 4216);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            memory.WriteU8(c.A2 + 17, (byte)c.V0);
            memory.WriteU8(c.A2 + 5, (byte)c.V0);
        }
        memory.WriteU16(c.A2 + 46, (ushort)c.V1);
        memory.WriteU16(c.A2 + 34, (ushort)c.V1);
        c.A2 = (uint)memory.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
    } while (c.V0 != 0);
    AdvanceOrbTimer();
    break;
}
// Clears +50 at the record address, sets its +8 to 128 minus the cursor saved at +126, and counts
// +124 up. When +124 reaches 97 the orb is destroyed and the sprite update is skipped. Example: a
// cursor of 40 puts +8 at 88.
case 2149161440u:
{
    c.V1 = (uint)memory.ReadU32(c.S1 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652;
    c.A2 = c.V0 + c.V1;
    c.V1 = (uint)memory.ReadU16(c.S1 + 126);
    c.V0 = 128u;
    memory.WriteU16(c.A2 + 50, (ushort)0);
    c.V0 = c.V0 - c.V1;
    memory.WriteU16(c.A2 + 8, (ushort)c.V0);
    c.V0 = (uint)memory.ReadU16(c.S1 + 124);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S1 + 124, (ushort)c.V0);
    c.V0 = (uint)memory.ReadU16(c.S1 + 124);
    c.V0 = c.V0 < 97 ? 1u : 0u;
    if (c.V0 != 0) break;
    DestroyOrb();
    RestoreFrame();
    return;
}
// Does nothing itself; only the sprite update and the frame restore run.
case 2149161792u:
    break;
// Works on the entity whose address is in S0. Bit 16 of +52 is set and bit 27 (0x8000000) is
// toggled, and a zero limit at +48 becomes 96.
case 2149162672u:
{
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1056;
    c.RA = 2149162688;
    InitializeEntity_rbo3(c, m);
    c.V1 = 65536u;
    c.V0 = (uint)memory.ReadU32(c.S0 + 52);
    c.A0 = (uint)memory.ReadU16(c.S0 + 48);
    c.V0 = c.V0 | c.V1;
    c.V1 = 134217728u;
    c.V0 = c.V0 ^ c.V1;
    memory.WriteU32(c.S0 + 52, c.V0);
    if (c.A0 == 0)
    {
        c.V0 = 96;
        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
    }
    // Gets a record id from the same function pointer as the orb, with A1 = 3; -1 writes step 0
    // and returns.
    c.A0 = 4;
    c.V0 = 2147745792u;
    c.V0 = (uint)memory.ReadU32(c.V0 - 14408);
    c.A1 = 3;
    c.RA = 2149162752;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = 4294967295u;
    if (c.A0 == c.V0)
    {
        c.V0 = c.A0 << 1;
        memory.WriteU16(c.S0 + 44, (ushort)0);
        RestoreTextEntityFrame();
        return;
    }
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652;
    c.A1 = c.V0 + c.V1;
    c.V0 = (uint)memory.ReadU32(c.S0 + 52);
    c.V1 = 8388608u;
    memory.WriteU32(c.S0 + 100, c.A0);
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S0 + 52, c.V0);
    // Every node on the record's chain gets 8 at +50.
    if (c.A1 != 0)
    {
        c.V0 = 8;
        do
        {
            Interrupts.Poll(c, m);
            memory.WriteU16(c.A1 + 50, (ushort)c.V0);
            c.A1 = (uint)memory.ReadU32(c.A1);
        } while (c.A1 != 0);
    }
    // The entity's +124 is a byte pointer: its first two bytes become the halfwords at +128 and
    // +130, and the pointer moves past them. Example: bytes 64 and 16 give +128 = 64 and +130 =
    // 16.
    c.A0 = (uint)memory.ReadU32(c.S0 + 124);
    c.V0 = (uint)memory.ReadU8(c.A0);
    memory.WriteU16(c.S0 + 128, (ushort)c.V0);
    c.V0 = (uint)memory.ReadU32(c.S0 + 124);
    c.V1 = (uint)memory.ReadU8(c.A0 + 1);
    c.V0 = c.V0 + 2u;
    memory.WriteU32(c.S0 + 124, c.V0);
    memory.WriteU16(c.S0 + 130, (ushort)c.V1);
    RestoreTextEntityFrame();
    return;
}
// Clears a 64-wide area at (0, 384) whose height is +130, then places nodes around the entity
// position (+2, +6) using the sizes at +128 and +130. This walk runs until the next-node word is
// zero.
case 2149162900u:
{
    c.A0 = c.SP + 32u;
    c.A1 = 0u;
    c.A2 = 0u;
    c.V0 = 384;
    memory.WriteU16(c.SP + 34, (ushort)c.V0);
    c.V0 = 64;
    memory.WriteU16(c.SP + 32, (ushort)0);
    memory.WriteU16(c.SP + 36, (ushort)c.V0);
    c.V0 = (uint)memory.ReadU16(c.S0 + 130);
    c.A3 = 0u;
    memory.WriteU16(c.SP + 38, (ushort)c.V0);
    c.RA = 2149162948;
    SoTN_main.ClearImage(c, m);
    c.V1 = (uint)memory.ReadU32(c.S0 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652;
    c.A1 = c.V0 + c.V1;
    c.A2 = 0u;
    if (c.A1 != 0)
    {
        c.A0 = 128;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = 3;
            // Node 0 is centered: +8 = the X at +2 minus half of +128, and +10 = the Y at +6 minus
            // half of +130, with the low bytes of both sizes stored at +24 and +25. Example: X 128
            // and width 64 give +8 = 96.
            if (c.A2 == 0)
            {
                c.V0 = 6;
                memory.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V0 = 16;
                memory.WriteU16(c.A1 + 26, (ushort)c.V0);
                c.V0 = (uint)memory.ReadU16(c.S0 + 128);
                c.V1 = (uint)memory.ReadU16(c.S0 + 2);
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 - c.V0;
                memory.WriteU16(c.A1 + 8, (ushort)c.V1);
                c.V0 = (uint)memory.ReadU16(c.S0 + 130);
                c.V1 = (uint)memory.ReadU16(c.S0 + 6);
                memory.WriteU8(c.A1 + 12, (byte)0);
                memory.WriteU8(c.A1 + 13, (byte)c.A0);
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 - c.V0;
                memory.WriteU16(c.A1 + 10, (ushort)c.V1);
                c.V0 = (uint)memory.ReadU8(c.S0 + 128);
                memory.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V1 = (uint)memory.ReadU8(c.S0 + 130);
                c.V0 = 417;
                memory.WriteU16(c.A1 + 14, (ushort)c.V0);
                c.V0 = 509;
                memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 8;
                memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                memory.WriteU8(c.A1 + 25, (byte)c.V1);
            }
            else
            {
                // Every other node spans from X - w/2 - 4 to X + w/2 + 4 in +8/+32 and +20/+44.
                // Node 1 sits at Y - h/2 - 4 with bytes +6/+18/+30/+42 at 128; any later node sits
                // at Y + h/2 + 4 with bytes +5/+17/+29/+41 at 128. Example: X 128 and w 64 give 92
                // and 164.
                memory.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V1 = (uint)memory.ReadU16(c.S0 + 128);
                c.V0 = (uint)memory.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                memory.WriteU16(c.A1 + 32, (ushort)c.V0);
                memory.WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V1 = (uint)memory.ReadU16(c.S0 + 128);
                c.V0 = (uint)memory.ReadU16(c.S0 + 2);
                memory.WriteU8(c.A1 + 40, (byte)0);
                memory.WriteU8(c.A1 + 28, (byte)0);
                memory.WriteU8(c.A1 + 16, (byte)0);
                memory.WriteU8(c.A1 + 4, (byte)0);
                memory.WriteU8(c.A1 + 41, (byte)0);
                memory.WriteU8(c.A1 + 29, (byte)0);
                memory.WriteU8(c.A1 + 17, (byte)0);
                memory.WriteU8(c.A1 + 5, (byte)0);
                memory.WriteU8(c.A1 + 42, (byte)0);
                memory.WriteU8(c.A1 + 30, (byte)0);
                memory.WriteU8(c.A1 + 18, (byte)0);
                memory.WriteU8(c.A1 + 6, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                memory.WriteU16(c.A1 + 44, (ushort)c.V0);
                memory.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = 1u;
                if (c.A2 == c.V0)
                {
                    c.V1 = (uint)memory.ReadU16(c.S0 + 130);
                    c.V0 = (uint)memory.ReadU16(c.S0 + 6);
                    memory.WriteU8(c.A1 + 42, (byte)c.A0);
                    memory.WriteU8(c.A1 + 30, (byte)c.A0);
                    memory.WriteU8(c.A1 + 18, (byte)c.A0);
                    memory.WriteU8(c.A1 + 6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = (uint)memory.ReadU16(c.S0 + 130);
                    c.V0 = (uint)memory.ReadU16(c.S0 + 6);
                    memory.WriteU8(c.A1 + 41, (byte)c.A0);
                    memory.WriteU8(c.A1 + 29, (byte)c.A0);
                    memory.WriteU8(c.A1 + 17, (byte)c.A0);
                    memory.WriteU8(c.A1 + 5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                memory.WriteU16(c.A1 + 46, (ushort)c.V0);
                memory.WriteU16(c.A1 + 34, (ushort)c.V0);
                memory.WriteU16(c.A1 + 22, (ushort)c.V0);
                memory.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = 508;
                memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 17;
                memory.WriteU16(c.A1 + 50, (ushort)c.V0);
            }
            c.A1 = (uint)memory.ReadU32(c.A1);
            if (c.A1 == 0) break;
            c.A2 = c.A2 + 1u;
        }
        c.A2 = c.A2 + 1u;
    }
    c.V0 = (uint)memory.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S0 + 44, (ushort)c.V0);
    RestoreTextEntityFrame();
    return;
}
// Renders the string at +124 into the scratch buffer. The buffer is zeroed for (w/2)*h bytes, with
// the product recomputed on every pass; if it is 0 or less nothing is cleared. Example: w 64 and h
// 16 clear 512 bytes.
case 2149163376u:
{
    c.V0 = (uint)memory.ReadU16(c.S0 + 128);
    c.V1 = (uint)memory.ReadU16(c.S0 + 130);
    c.V0 = c.V0 >> 1;
    long area = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)area;
    c.HI = (uint)(area >> 32);
    c.S2 = 2148007936u;
    c.S2 = c.S2 - 4124;
    c.S1 = c.S2;
    c.A0 = (uint)memory.ReadU32(c.S0 + 124);
    c.A2 = 0u;
    c.V0 = c.LO;
    memory.WriteU16(c.SP + 40, (ushort)0);
    if ((int)c.V0 > 0)
    {
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU8(c.S1, (byte)0);
            c.V0 = (uint)memory.ReadU16(c.S0 + 128);
            c.V1 = (uint)memory.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            long currentArea = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)currentArea;
            c.HI = (uint)(currentArea >> 32);
            c.A2 = c.A2 + 1u;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S1 = c.S1 + 1u;
        }
        c.S1 = c.S1 + 1u;
        c.S1 = c.S2;
    }
    // Byte 0 ends the string. Byte 1 is a line break: it is skipped, the cursor at SP+40 is reset,
    // and the destination moves to buffer + w*8 (w 64 gives offset 512). Every other byte goes to
    // BlitChar_rbo3 with w/2 in A3.
    c.S3 = 1u;
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = (uint)memory.ReadU8(c.A0);
        c.A1 = 0u;
        if (c.V0 == 0) break;
        c.A1 = c.SP + 40u;
        if (c.V0 == c.S3)
        {
            c.V0 = (uint)memory.ReadU16(c.S0 + 128);
            c.A0 = c.A0 + 1u;
            memory.WriteU16(c.SP + 40, (ushort)0);
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            continue;
        }
        c.A3 = (uint)memory.ReadU16(c.S0 + 128);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 2149163536;
        BlitChar_rbo3(c, m);
        c.A0 = c.V0;
    }
    // LoadTPage gets the buffer, 0 in A1–A3, and 384, w and h in the stack argument words;
    // FinishTextStep then zeroes +134 and advances the step.
    c.A0 = c.S2;
    c.V0 = 384;
    memory.WriteU32(c.SP + 16, c.V0);
    c.V0 = (uint)memory.ReadU16(c.S0 + 128);
    c.A2 = 0u;
    memory.WriteU32(c.SP + 20, c.V0);
    c.V0 = (uint)memory.ReadU16(c.S0 + 130);
    c.A3 = 0u;
    memory.WriteU32(c.SP + 24, c.V0);
    c.RA = 2149163584;
    SoTN_main.LoadTPage(c, m);
    FinishTextStep();
    RestoreTextEntityFrame();
    return;
}
// Grows the nodes over 8 frames. With n = +134 after its increment, d = ((h + 8) * n) / 8; node 0
// sets +34/+46 to its +10 plus d, every other node sets +10/+22 to its +34 minus d, and one byte
// pair on each node drops by 16. Example: h 16 and n 4 give d = 12.
case 2149163592u:
{
    c.V0 = (uint)memory.ReadU16(c.S0 + 134);
    c.V1 = (uint)memory.ReadU32(c.S0 + 100);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S0 + 134, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936u;
    c.At = c.At + c.V0;
    c.A1 = (uint)memory.ReadU32(c.At + 28652);
    c.A2 = 0u;
    if (c.A1 != 0)
    {
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.A2 == 0)
            {
                c.V0 = (uint)memory.ReadU16(c.S0 + 130);
                c.V1 = (uint)memory.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 8u;
                long step = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)step;
                c.HI = (uint)(step >> 32);
                c.V0 = c.LO;
                // Adding 7 before the arithmetic shift makes a negative product round toward zero,
                // as a signed division by 8 would.
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V1 = (uint)memory.ReadU16(c.A1 + 10);
                c.A0 = (uint)memory.ReadU8(c.A1 + 18);
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 - 16u;
                memory.WriteU16(c.A1 + 46, (ushort)c.V1);
                memory.WriteU16(c.A1 + 34, (ushort)c.V1);
                memory.WriteU8(c.A1 + 18, (byte)c.A0);
                memory.WriteU8(c.A1 + 6, (byte)c.A0);
            }
            else
            {
                c.V0 = (uint)memory.ReadU16(c.S0 + 130);
                c.V1 = (uint)memory.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 8u;
                long step = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)step;
                c.HI = (uint)(step >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V1 = (uint)memory.ReadU16(c.A1 + 34);
                c.A0 = (uint)memory.ReadU8(c.A1 + 41);
                c.V1 = c.V1 - c.V0;
                c.A0 = c.A0 - 16u;
                memory.WriteU16(c.A1 + 22, (ushort)c.V1);
                memory.WriteU16(c.A1 + 10, (ushort)c.V1);
                memory.WriteU8(c.A1 + 41, (byte)c.A0);
                memory.WriteU8(c.A1 + 29, (byte)c.A0);
            }
            c.A1 = (uint)memory.ReadU32(c.A1);
            if (c.A1 == 0) break;
            c.A2 = c.A2 + 1u;
        }
        c.A2 = c.A2 + 1u;
    }
    // At n = 8, FinishTextStep resets +134 and advances the step.
    c.V1 = (uint)memory.ReadU16(c.S0 + 134);
    c.V0 = 8u;
    if (c.V1 == c.V0)
    {
        FinishTextStep();
    }
    RestoreTextEntityFrame();
    return;
}
// Clears +50 of the record and counts +134 up each frame; once +134 exceeds the limit at +48 the
// entity is destroyed. Example: a limit of 96 destroys it on the frame +134 becomes 97.
case 2149163852u:
{
    c.V1 = (uint)memory.ReadU32(c.S0 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 2148007936u;
    c.At = c.At + c.V0;
    memory.WriteU16(c.At + 28702, (ushort)0);
    c.V0 = (uint)memory.ReadU16(c.S0 + 134);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S0 + 134, (ushort)c.V0);
    c.V1 = (uint)memory.ReadU16(c.S0 + 134);
    c.V0 = (uint)memory.ReadU16(c.S0 + 48);
    c.V0 = c.V0 < c.V1 ? 1u : 0u;
    if (c.V0 != 0)
    {
        c.A0 = c.S0;
        c.RA = 2149163940;
        DestroyEntity_rbo3(c, m);
    }
    RestoreTextEntityFrame();
    return;
}
// Table targets not handled here go to Dispatcher.Call, and this path returns without the sprite
// update and without either restore helper.
default:
    Dispatcher.Call(c, m, c.V0);
    return;
}
// Orb cases that end with break reach here.
UpdateOrbSprites();
RestoreFrame();
return;

// Destroys the orb whose address is in S1.
void DestroyOrb()
{
    c.A0 = c.S1;
    c.RA = 2149161544;
    DestroyEntity_rbo3(c, m);
}

// Increments +124; on reaching 8 it resets it to 0 and increments the step at +44, so the calling
// case runs for 8 frames.
void AdvanceOrbTimer()
{
    c.V0 = (uint)memory.ReadU16(c.S1 + 124);
    c.V1 = 8u;
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S1 + 124, (ushort)c.V0);
    c.V0 = c.V0 & 0xFFFFu;
    if (c.V0 == c.V1)
    {
        c.V0 = (uint)memory.ReadU16(c.S1 + 44);
        memory.WriteU16(c.S1 + 124, (ushort)0);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 44, (ushort)c.V0);
    }
}

// Zeroes +134 and advances the step of the entity in S0.
void FinishTextStep()
{
    c.V0 = (uint)memory.ReadU16(c.S0 + 44);
    memory.WriteU16(c.S0 + 134, (ushort)0);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S0 + 44, (ushort)c.V0);
}

// Nodes from node 3 of the orb's chain onward (counting the record as node 0) act as a pool in
// which +50 = 8 marks a free node. While the step is below 2 a new node may be spawned; after
// that, every node that is not free is animated on each call.
void UpdateOrbSprites()
{
    c.V0 = (uint)memory.ReadU16(c.S1 + 44);
    c.V0 = c.V0 < 2 ? 1u : 0u;
    if (c.V0 != 0)
    {
        // First calls the fixed target 2149157184 with the orb in A0 and the halfword at
        // 2147745792 - 13928 in A1.
        c.A1 = 2147745792u;
        c.A1 = (uint)memory.ReadU16(c.A1 - 13928);
        c.A0 = c.S1;
        c.RA = 2149161828;
        Dispatcher.Call(c, m, 2149157184u);
        // The do-while reads the next-node word three times (A3 = 2, 1, 0), so A2 ends at node 3.
        c.V0 = (uint)memory.ReadU32(c.S1 + 100);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = (uint)memory.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        // +128 is a spawn countdown: while nonzero it is decremented; at 0 a node is spawned, the
        // countdown is set to 4 and +130 is incremented, so spawns happen on every fifth call.
        c.V0 = (uint)memory.ReadU16(c.S1 + 128);
        c.A3 = 0u;
        if (c.V0 != 0)
        {
            c.V0 = (uint)memory.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        else
        {
            // Checks at most four nodes for +50 == 8 and uses the first one found.
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)memory.ReadU16(c.A2 + 50);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    Interrupts.Poll(c, m);
                    c.V0 = 26;
                    memory.WriteU16(c.A2 + 26, (ushort)c.V0);
                    c.V0 = 433;
                    memory.WriteU16(c.A2 + 14, (ushort)c.V0);
                    c.V0 = 16;
                    memory.WriteU8(c.A2 + 48, (byte)c.V0);
                    memory.WriteU8(c.A2 + 24, (byte)c.V0);
                    c.V0 = 80;
                    memory.WriteU8(c.A2 + 25, (byte)c.V0);
                    memory.WriteU8(c.A2 + 13, (byte)c.V0);
                    c.V0 = 96;
                    memory.WriteU8(c.A2 + 36, (byte)0);
                    memory.WriteU8(c.A2 + 12, (byte)0);
                    memory.WriteU8(c.A2 + 49, (byte)c.V0);
                    memory.WriteU8(c.A2 + 37, (byte)c.V0);
                    // (+130 & 7) * 2 indexes the halfword tables at 2149056512 + 4232 and
                    // 2149056512 + 4248; the node covers 6 on either side of the orb's +2 plus the
                    // first value and its +6 plus the second. Example: +130 = 9 uses entry 1, at
                    // byte offset 2.
                    c.V1 = (uint)memory.ReadU16(c.S1 + 130);
                    c.S0 = (uint)memory.ReadU16(c.S1 + 2);
                    c.V1 = c.V1 & 7u;
                    c.V1 = c.V1 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = (uint)memory.ReadU16(c.At + 4232);
                    c.V0 = c.S0 + c.V0;
                    c.A0 = c.V0 - 6u;
                    c.V0 = c.V0 + 6u;
                    memory.WriteU16(c.A2 + 32, (ushort)c.A0);
                    memory.WriteU16(c.A2 + 8, (ushort)c.A0);
                    memory.WriteU16(c.A2 + 44, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 20, (ushort)c.V0);
                    c.S0 = (uint)memory.ReadU16(c.S1 + 6);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V1 = (uint)memory.ReadU16(c.At + 4248);
                    c.V0 = 128u;
                    memory.WriteU8(c.A2 + 40, (byte)c.V0);
                    memory.WriteU8(c.A2 + 28, (byte)c.V0);
                    memory.WriteU8(c.A2 + 16, (byte)c.V0);
                    memory.WriteU8(c.A2 + 4, (byte)c.V0);
                    memory.WriteU8(c.A2 + 41, (byte)c.V0);
                    memory.WriteU8(c.A2 + 29, (byte)c.V0);
                    memory.WriteU8(c.A2 + 17, (byte)c.V0);
                    memory.WriteU8(c.A2 + 5, (byte)c.V0);
                    memory.WriteU8(c.A2 + 42, (byte)c.V0);
                    memory.WriteU8(c.A2 + 30, (byte)c.V0);
                    c.V1 = c.S0 + c.V1;
                    c.A0 = c.V1 - 6u;
                    c.V1 = c.V1 + 6u;
                    memory.WriteU16(c.A2 + 22, (ushort)c.A0);
                    memory.WriteU16(c.A2 + 10, (ushort)c.A0);
                    memory.WriteU16(c.A2 + 46, (ushort)c.V1);
                    memory.WriteU16(c.A2 + 34, (ushort)c.V1);
                    memory.WriteU8(c.A2 + 18, (byte)c.V0);
                    memory.WriteU8(c.A2 + 6, (byte)c.V0);
                    // Byte +19 is the node's age and starts at 0; +50 = 55 takes the node out of
                    // the free pool.
                    c.V0 = 127;
                    memory.WriteU16(c.A2 + 38, (ushort)c.V0);
                    c.V0 = 55;
                    memory.WriteU8(c.A2 + 19, (byte)0);
                    memory.WriteU16(c.A2 + 50, (ushort)c.V0);
                    break;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = (uint)memory.ReadU32(c.A2);
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
            } while (c.V0 != 0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 130);
            c.V1 = 4u;
            memory.WriteU16(c.S1 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        }
    }
    c.V0 = (uint)memory.ReadU32(c.S1 + 100);
    c.A3 = 2u;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936u;
    c.V0 = c.V0 + 28652;
    c.A2 = c.V1 + c.V0;
    do
    {
        Interrupts.Poll(c, m);
        c.A2 = (uint)memory.ReadU32(c.A2);
        c.A3 = c.A3 - 1u;
    } while ((int)c.A3 >= 0);
    // For each node from node 3 to the chain end whose +50 is not 8: when the age in +19 is not a
    // multiple of 4, +22/+46 drop by 1 and +10/+34 take their old values; otherwise +46/+34 drop
    // by 2, +32 rises by 1 and +44 drops by 1, with +8 and +20 taking their old values.
    c.A3 = 8u;
    if (c.A2 != 0)
    {
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)memory.ReadU16(c.A2 + 50);
            if (c.V0 != c.A3)
            {
                c.V0 = (uint)memory.ReadU8(c.A2 + 19);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0)
                {
                    c.V1 = (uint)memory.ReadU16(c.A2 + 22);
                    c.A0 = (uint)memory.ReadU16(c.A2 + 46);
                    c.V0 = c.V1 - 1u;
                    memory.WriteU16(c.A2 + 22, (ushort)c.V0);
                    c.V0 = c.A0 - 1u;
                    memory.WriteU16(c.A2 + 10, (ushort)c.V1);
                    memory.WriteU16(c.A2 + 46, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 34, (ushort)c.A0);
                }
                else
                {
                    c.V0 = (uint)memory.ReadU16(c.A2 + 46);
                    c.V1 = (uint)memory.ReadU16(c.A2 + 32);
                    c.A0 = (uint)memory.ReadU16(c.A2 + 44);
                    c.V0 = c.V0 - 2u;
                    memory.WriteU16(c.A2 + 46, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 34, (ushort)c.V0);
                    c.V0 = c.V1 + 1u;
                    memory.WriteU16(c.A2 + 32, (ushort)c.V0);
                    c.V0 = c.A0 - 1u;
                    memory.WriteU16(c.A2 + 8, (ushort)c.V1);
                    memory.WriteU16(c.A2 + 44, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 20, (ushort)c.A0);
                }
                // Each frame the three byte groups drop by 6 and the age rises by 1; once the age
                // reaches 17 the node gets 8 at +50 and returns to the pool. Example: a byte
                // starting at 128 is 26 after 17 frames.
                c.V1 = (uint)memory.ReadU8(c.A2 + 40);
                c.A0 = (uint)memory.ReadU8(c.A2 + 41);
                c.V0 = (uint)memory.ReadU8(c.A2 + 19);
                c.V1 = c.V1 - 6u;
                c.V0 = c.V0 + 1u;
                memory.WriteU8(c.A2 + 19, (byte)c.V0);
                c.V0 = (uint)memory.ReadU8(c.A2 + 42);
                c.A1 = (uint)memory.ReadU8(c.A2 + 19);
                c.A0 = c.A0 - 6u;
                memory.WriteU8(c.A2 + 40, (byte)c.V1);
                memory.WriteU8(c.A2 + 28, (byte)c.V1);
                memory.WriteU8(c.A2 + 16, (byte)c.V1);
                memory.WriteU8(c.A2 + 4, (byte)c.V1);
                memory.WriteU8(c.A2 + 41, (byte)c.A0);
                memory.WriteU8(c.A2 + 29, (byte)c.A0);
                memory.WriteU8(c.A2 + 17, (byte)c.A0);
                memory.WriteU8(c.A2 + 5, (byte)c.A0);
                c.V0 = c.V0 - 6u;
                c.A1 = c.A1 < 17 ? 1u : 0u;
                memory.WriteU8(c.A2 + 42, (byte)c.V0);
                memory.WriteU8(c.A2 + 30, (byte)c.V0);
                memory.WriteU8(c.A2 + 18, (byte)c.V0);
                memory.WriteU8(c.A2 + 6, (byte)c.V0);
                if (c.A1 == 0)
                {
                    memory.WriteU16(c.A2 + 50, (ushort)c.A3);
                }
            }
            c.A2 = (uint)memory.ReadU32(c.A2);
        } while (c.A2 != 0);
    }
}

// Reloads RA and S0–S5 from the slots the entry saved them in and releases the 80-byte frame.
void RestoreFrame()
{
    c.RA = (uint)memory.ReadU32(c.SP + 72); c.S5 = (uint)memory.ReadU32(c.SP + 68); c.S4 = (uint)memory.ReadU32(c.SP + 64); c.S3 = (uint)memory.ReadU32(c.SP + 60); c.S2 = (uint)memory.ReadU32(c.SP + 56); c.S1 = (uint)memory.ReadU32(c.SP + 52); c.S0 = (uint)memory.ReadU32(c.SP + 48); c.SP = c.SP + 80;
}

// Reloads RA from +72 and S3, S2, S1, S0 from +68, +64, +60, +56 of the frame, then releases its
// 80 bytes.
void RestoreTextEntityFrame()
{
    c.RA = (uint)memory.ReadU32(c.SP + 72); c.S3 = (uint)memory.ReadU32(c.SP + 68); c.S2 = (uint)memory.ReadU32(c.SP + 64); c.S1 = (uint)memory.ReadU32(c.SP + 60); c.S0 = (uint)memory.ReadU32(c.SP + 56); c.SP = c.SP + 80;
}
}
}
