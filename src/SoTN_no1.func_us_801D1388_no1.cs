/*
 * Animates one node of a linked chain of records, and runs the routine that owns that chain.
 * EntityArmorLordFireWave_no1 sets up the owning entity once: it claims a block of 52-byte
 * records, clears each one's update flag and seeds one head record. On every call it then walks
 * the chain through offset 0 and steps each record that has bit 8 set in byte 43, handing it to
 * func_us_801D1388_no1 or to a fixed routine. The step state of each record lives in byte 36 of
 * the record linked from its offset 0, and a new record spawned from a record takes its chain
 * count minus one. Both methods save S0, S1 and RA on the emulated stack and restore them before
 * returning, so callers keep their register values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
// Function: func_us_801D1388
public static partial class SoTN_no1
{
    /// <summary>
    /// Steps the record in S0 through a state machine held in byte 36 of the record linked from
    /// S0+0: 0 sets it up, 1 grows and moves it and may spawn followers, 2 fades it and then resets
    /// it. Every state then runs a shared tail that may spawn one entity when a global position
    /// comes within 16 units.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D1388_no1(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // Reserves 0x48 bytes; S0, S1 and RA go into its top three words and are restored from the
        // same slots on exit.
        c.SP -= 0x48u;
        ps.WriteU32(((c.SP + 56u)), ((c.S0)));
        c.S0 = c.A0;
        c.V0 = 2863267840u;
        c.A0 = 2147745792u;
        c.A0 = ps.ReadU32(((c.A0 - 13928u)));
        // V0 becomes 0xAAAAAAAB, so HI shifted right by 1 equals the loaded global divided by 3.
        // For 7, the quotient is 2, and 2*3=6 differs from 7.
        c.V0 = ((c.V0) | ((43691u)));
        {
            ulong temp = ((((ulong)(c.A0)) * ((ulong)(c.V0))));
            c.LO = unchecked(((uint)(temp)));
            c.HI = unchecked(((uint)((temp >> 32))));
        }
        ps.WriteU32(((c.SP + 64u)), ((c.RA)));
        c.V1 = c.HI;
        c.V1 = ((c.V1) >> ((int)((1u) & 31u)));
        c.V0 = ((c.V1) << ((int)((1u) & 31u)));
        c.V0 = ((c.V0) + ((c.V1)));
        ps.WriteU32(((c.SP + 60u)), ((c.S1)));
        // The byte pairs are swapped only when the global word is an exact multiple of 3.
        if (c.A0 != c.V0) goto L_801D1474;
        // Swaps bytes 12 and 24 and mirrors the new values into 36 and 48, so each pair keeps
        // matching bytes.
        c.V0 = ps.ReadU8(((c.S0 + 24u)));
        c.V1 = ps.ReadU8(((c.S0 + 12u)));
        ps.WriteU8(((c.S0 + 12u)), ((byte)(c.V0)));
        c.V0 = ps.ReadU8(((c.S0 + 12u)));
        ps.WriteU8(((c.S0 + 24u)), ((byte)(c.V1)));
        c.V1 = ps.ReadU8(((c.S0 + 24u)));
        ps.WriteU8(((c.S0 + 36u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 48u)), ((byte)(c.V1)));
        L_801D1474:
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        // Byte 36 of the linked record is the state: 1 jumps to the update, 0 to setup, 2 to fade,
        // and any other value goes straight to the shared tail.
        c.V1 = ps.ReadU8(((c.V0 + 36u)));
        c.V0 = 1u;
        if (c.V1 != c.V0) goto L_801D14B0;
        c.V0 = (uint)((((int)(c.V1)) < ((int)((2u)))) ? 1 : 0);
        goto L_801D158C;
        L_801D14B0:
        c.V0 = (uint)((((int)(c.V1)) < ((int)((2u)))) ? 1 : 0);
        if (c.V0 == 0) goto L_801D1510;
        if (c.V1 == 0) goto L_801D14E4;
        c.V0 = 20u;
        goto L_801D1A74;
        L_801D14E4:
        c.V0 = 20u;
        goto L_801D151C;
        L_801D1510:
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L_801D1A74;
        goto L_801D1938;
        L_801D151C:
        ps.WriteU16(((c.S0 + 26u)), ((ushort)(c.V0)));
        c.V0 = 224u;
        ps.WriteU8(((c.S0 + 12u)), ((byte)(c.V0)));
        c.V1 = ps.ReadU8(((c.S0 + 12u)));
        c.V0 = 239u;
        ps.WriteU8(((c.S0 + 24u)), ((byte)(c.V0)));
        c.A0 = ps.ReadU8(((c.S0 + 24u)));
        c.A1 = ps.ReadU16(((c.S0 + 34u)));
        c.A2 = ps.ReadU16(((c.S0 + 46u)));
        c.V0 = 208u;
        ps.WriteU8(((c.S0 + 13u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 25u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 37u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 49u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 36u)), ((byte)(c.V1)));
        c.V1 = ps.ReadU16(((c.S0 + 32u)));
        c.V0 = 112u;
        ps.WriteU8(((c.S0 + 6u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 5u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 4u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 18u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 17u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 16u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 30u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 29u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 28u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 42u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 41u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 40u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 48u)), ((byte)(c.A0)));
        c.A0 = ps.ReadU16(((c.S0 + 44u)));
        c.A3 = 2147942400u;
        c.A3 = ps.ReadU32(((c.A3 - 15432u)));
        c.V0 = 544u;
        ps.WriteU16(((c.S0 + 14u)), ((ushort)(c.V0)));
        // Copies the u16 pairs at 32/34 and 44/46 down into 8/10 and 20/22, so both halves start
        // at the same coordinates.
        ps.WriteU16(((c.S0 + 10u)), ((ushort)(c.A1)));
        ps.WriteU16(((c.S0 + 22u)), ((ushort)(c.A2)));
        ps.WriteU16(((c.S0 + 8u)), ((ushort)(c.V1)));
        ps.WriteU16(((c.S0 + 20u)), ((ushort)(c.A0)));
        // Offset 38 takes the u16 at +36 of the object pointed to by a fixed global, plus 2.
        c.V0 = ps.ReadU16(((c.A3 + 36u)));
        c.V0 = ((c.V0) + 2u);
        ps.WriteU16(((c.S0 + 38u)), ((ushort)(c.V0)));
        c.V1 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = 55u;
        ps.WriteU16(((c.S0 + 50u)), ((ushort)(c.V0)));
        // Joins the shared increment with V1 already holding the linked record, so the state goes
        // from 0 to 1.
        goto L_801D1928;
        L_801D158C:
        c.V0 = ps.ReadU8(((c.S0 + 37u)));
        c.V1 = ps.ReadU16(((c.S0 + 10u)));
        c.V0 = ((c.V0) + 2u);
        ps.WriteU8(((c.S0 + 37u)), ((byte)(c.V0)));
        ps.WriteU8(((c.S0 + 49u)), ((byte)(c.V0)));
        c.V0 = ps.ReadU16(((c.S0 + 22u)));
        c.V1 = ((c.V1) - 2u);
        ps.WriteU16(((c.S0 + 10u)), ((ushort)(c.V1)));
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(((c.V1 - 15432u)));
        c.V0 = ((c.V0) - 2u);
        ps.WriteU16(((c.S0 + 22u)), ((ushort)(c.V0)));
        c.V0 = ps.ReadU16(((c.V1 + 20u)));
        // The u16 at +20 of the global object chooses the direction: nonzero moves +44 up by 1,
        // zero moves it down.
        if (c.V0 == 0) goto L_801D15F8;
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        c.V0 = ((c.V0) + 1u);
        goto L_801D160C;
        L_801D15F8:
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        c.V0 = ((c.V0) - 1u);
        L_801D160C:
        ps.WriteU16(((c.S0 + 44u)), ((ushort)(c.V0)));
        // Calls a routine taken from a global pointer, with A0 as the sign-extended +44, A1 as the
        // sign-extended (+46 + 1), and A2 pointing at a result buffer at SP+16.
        c.A2 = ((c.SP + 16u));
        c.A3 = 0u;
        c.A1 = ps.ReadU16(((c.S0 + 46u)));
        c.A0 = ((uint)((int)(short)ps.ReadU16(((c.S0 + 44u)))));
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        c.A1 = ((c.A1) + 1u);
        c.A1 = ((c.A1) << ((int)((16u) & 31u)));
        ps.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(((c.V0 - 14404u)));
        c.A1 = ((uint)(((int)(c.A1)) >> ((int)((16u) & 31u))));
        c.RA = 2149389684u;
        Dispatcher.Call(c, m, c.V0);
        // If bit 0 of the first result word is clear, the linked record's byte 40 is zeroed and
        // the state moves to 2 at once, skipping both spawns.
        if (((ps.ReadU32(((c.SP + 16u)))) & 1u) == 0) goto L_801D1694;
        c.V0 = 224u;
        goto L_801D16D0;
        L_801D1694:
        c.V0 = 224u;
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        ps.WriteU8(((c.V0 + 40u)), ((byte)(0)));
        goto L_801D1914;
        L_801D16D0:
        c.V1 = ps.ReadU8(((c.S0 + 37u)));
        // A follower is spawned only on the call where byte 37 equals exactly 224, and only while
        // the linked record's byte 40 chain count is nonzero.
        if (c.V1 != c.V0) goto L_801D17B8;
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = ps.ReadU8(((c.V0 + 40u)));
        if (c.V0 == 0) goto L_801D17B8;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(((c.V0 - 15432u)));
        c.A0 = ps.ReadU32(((c.V0 + 124u)));
        c.A1 = 2u;
        c.RA = 2149389780u;
        // Finds the first free type-2 record in the list at +124 of the global object. Zero means
        // none, and the spawn is skipped.
        FindFirstUnkPrim2_no1(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) goto L_801D17B8;
        c.A0 = c.S1;
        c.RA = 2149389800u;
        UnkPolyFunc2_no1(c, m);
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = ps.ReadU8(((c.V0 + 40u)));
        c.V1 = ps.ReadU32(((c.S1 + 0u)));
        // Adding 255 in byte width subtracts 1, so the child gets the parent's count minus one. A
        // head seeded with 5 therefore yields counts 4, 3, 2, 1 and 0.
        c.V0 = ((c.V0) + 255u);
        ps.WriteU8(((c.V1 + 40u)), ((byte)(c.V0)));
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(((c.V0 - 15432u)));
        c.V0 = ps.ReadU16(((c.V0 + 20u)));
        if (c.V0 == 0) goto L_801D175C;
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        // The child's pair at 32/44 is placed 8 units either side of +44, in the order chosen by
        // the same global direction flag.
        c.V1 = ((c.V0) - 8u);
        c.V0 = ((c.V0) + 8u);
        goto L_801D1778;
        L_801D175C:
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        c.V1 = ((c.V0) + 8u);
        c.V0 = ((c.V0) - 8u);
        L_801D1778:
        ps.WriteU16(((c.S1 + 32u)), ((ushort)(c.V1)));
        ps.WriteU16(((c.S1 + 44u)), ((ushort)(c.V0)));
        c.V0 = ps.ReadU16(((c.S0 + 46u)));
        ps.WriteU16(((c.S1 + 34u)), ((ushort)(c.V0)));
        ps.WriteU16(((c.S1 + 46u)), ((ushort)(c.V0)));
        L_801D17B8:
        c.V0 = ps.ReadU8(((c.S0 + 37u)));
        // Below 254 the record stays in state 1. At 254 a second record is spawned and the state
        // advances.
        c.V0 = (uint)((((int)(c.V0)) < ((int)((254u)))) ? 1 : 0);
        if (c.V0 != 0) goto L_801D1A74;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(((c.V0 - 15432u)));
        c.A0 = ps.ReadU32(((c.V0 + 124u)));
        c.A1 = 2u;
        c.RA = 2149389956u;
        FindFirstUnkPrim2_no1(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) goto L_801D1914;
        c.A0 = c.S1;
        c.RA = 2149389976u;
        UnkPolyFunc2_no1(c, m);
        c.V1 = ps.ReadU32(((c.S1 + 0u)));
        c.V0 = 1u;
        // Byte 41 = 1 marks this record so the chain walk routes it to the fixed routine instead
        // of this method.
        ps.WriteU8(((c.V1 + 41u)), ((byte)(c.V0)));
        c.RA = 2149389992u;
        Dispatcher.Call(c, m, 2149325296u);
        c.V1 = ps.ReadU32(((c.S1 + 0u)));
        // Bit 0 of the fixed routine's return value becomes the new record's byte 40.
        c.V0 = ((c.V0) & 1u);
        ps.WriteU8(((c.V1 + 40u)), ((byte)(c.V0)));
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(((c.V0 - 15432u)));
        c.V0 = ps.ReadU16(((c.V0 + 20u)));
        // X is placed 16 units behind +20 along the direction flag, and Y 16 units below +22.
        if (c.V0 == 0) goto L_801D18E8;
        c.V0 = ps.ReadU16(((c.S0 + 20u)));
        c.V0 = ((c.V0) - 16u);
        goto L_801D1904;
        L_801D18E8:
        c.V0 = ps.ReadU16(((c.S0 + 20u)));
        c.V0 = ((c.V0) + 16u);
        L_801D1904:
        ps.WriteU16(((c.S1 + 8u)), ((ushort)(c.V0)));
        c.V0 = ps.ReadU16(((c.S0 + 22u)));
        c.V0 = ((c.V0) + 16u);
        ps.WriteU16(((c.S1 + 10u)), ((ushort)(c.V0)));
        L_801D1914:
        c.V1 = ps.ReadU32(((c.S0 + 0u)));
        L_801D1928:
        c.V0 = ps.ReadU8(((c.V1 + 36u)));
        c.V0 = ((c.V0) + 1u);
        ps.WriteU8(((c.V1 + 36u)), ((byte)(c.V0)));
        goto L_801D1A74;
        L_801D1938:
        c.A1 = ps.ReadU8(((c.S0 + 37u)));
        c.T0 = ps.ReadU16(((c.S0 + 10u)));
        c.V0 = ps.ReadU8(((c.S0 + 5u)));
        c.V1 = ps.ReadU8(((c.S0 + 6u)));
        c.V0 = ((c.V0) + 252u);
        ps.WriteU8(((c.S0 + 5u)), ((byte)(c.V0)));
        c.V0 = ps.ReadU16(((c.S0 + 22u)));
        c.V1 = ((c.V1) + 254u);
        ps.WriteU8(((c.S0 + 6u)), ((byte)(c.V1)));
        c.V1 = ps.ReadU8(((c.S0 + 4u)));
        c.A0 = ps.ReadU8(((c.S0 + 5u)));
        c.A2 = ps.ReadU8(((c.S0 + 6u)));
        c.A1 = ((c.A1) - 1u);
        ps.WriteU8(((c.S0 + 37u)), ((byte)(c.A1)));
        c.A3 = ps.ReadU8(((c.S0 + 37u)));
        c.T0 = ((c.T0) + 1u);
        ps.WriteU8(((c.S0 + 49u)), ((byte)(c.A1)));
        ps.WriteU16(((c.S0 + 10u)), ((ushort)(c.T0)));
        c.V0 = ((c.V0) + 1u);
        // From 254, byte 37 first drops below 210 on the 45th call. UnkPolyFunc0 then runs on the
        // record and the state returns to 0.
        c.A3 = (uint)((((int)(c.A3)) < ((int)((210u)))) ? 1 : 0);
        ps.WriteU16(((c.S0 + 22u)), ((ushort)(c.V0)));
        ps.WriteU8(((c.S0 + 40u)), ((byte)(c.V1)));
        ps.WriteU8(((c.S0 + 28u)), ((byte)(c.V1)));
        ps.WriteU8(((c.S0 + 16u)), ((byte)(c.V1)));
        ps.WriteU8(((c.S0 + 41u)), ((byte)(c.A0)));
        ps.WriteU8(((c.S0 + 29u)), ((byte)(c.A0)));
        ps.WriteU8(((c.S0 + 17u)), ((byte)(c.A0)));
        ps.WriteU8(((c.S0 + 42u)), ((byte)(c.A2)));
        ps.WriteU8(((c.S0 + 30u)), ((byte)(c.A2)));
        ps.WriteU8(((c.S0 + 18u)), ((byte)(c.A2)));
        if (c.A3 == 0) goto L_801D1A74;
        c.A0 = c.S0;
        c.RA = 2149390236u;
        UnkPolyFunc0_no1(c, m);
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        ps.WriteU8(((c.V0 + 36u)), ((byte)(0)));
        L_801D1A74:
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(((c.V0 - 15432u)));
        c.V0 = ps.ReadU16(((c.V0 + 20u)));
        if (c.V0 == 0) goto L_801D1A94;
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(((c.V1 + 13274u)));
        c.V0 = ((c.V0) - ((c.V1)));
        goto L_801D1AB4;
        L_801D1A94:
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU16(((c.V0 + 13274u)));
        c.V1 = ps.ReadU16(((c.S0 + 44u)));
        c.V0 = ((c.V0) - ((c.V1)));
        L_801D1AB4:
        c.V0 = ((c.V0) << ((int)((16u) & 31u)));
        c.V1 = ((uint)(((int)(c.V0)) >> ((int)((16u) & 31u))));
        if ((int)(c.V1) <= 0) goto L_801D1B40;
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = ps.ReadU8(((c.V0 + 37u)));
        // A nonzero byte 37 in the linked record stops the spawn. The spawn sets that byte to 1
        // below, so while it stays 1 later calls do not spawn again.
        if (c.V0 == 0) goto L_801D1B0C;
        c.V0 = (uint)((((int)(c.V1)) < ((int)((16u)))) ? 1 : 0);
        goto L_801D1B40;
        L_801D1B0C:
        c.V0 = (uint)((((int)(c.V1)) < ((int)((16u)))) ? 1 : 0);
        if (c.V0 == 0) goto L_801D1B40;
        // Allocates from a fixed range 6016 bytes long. Zero means it is full, and the method
        // returns.
        c.A0 = 2148007936u;
        c.A0 = ((c.A0) - ((22184u)));
        c.A1 = ((c.A0) + ((6016u)));
        c.RA = 2149390380u;
        AllocEntity_no1(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) goto L_801D1B40;
        c.A0 = 77u;
        c.A1 = c.S1;
        c.RA = 2149390400u;
        // Creates entity 77 from the current entity into the slot S1 returned by AllocEntity_no1.
        CreateEntityFromCurrentEntity_no1(c, m);
        c.V0 = ps.ReadU16(((c.S0 + 44u)));
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(((c.V1 - 15432u)));
        ps.WriteU16(((c.S1 + 2u)), ((ushort)(c.V0)));
        c.V0 = ps.ReadU16(((c.S0 + 10u)));
        ps.WriteU16(((c.S1 + 6u)), ((ushort)(c.V0)));
        c.V0 = ps.ReadU16(((c.V1 + 20u)));
        ps.WriteU16(((c.S1 + 20u)), ((ushort)(c.V0)));
        // (+34 − +10) / 2 rounded toward zero: adding the sign bit before the arithmetic shift
        // turns −5 into −2, not −3.
        c.V0 = ((uint)((short)ps.ReadU16(((c.S0 + 34u)))));
        c.V1 = ((uint)((short)ps.ReadU16(((c.S0 + 10u)))));
        c.V0 = ((c.V0) - ((c.V1)));
        c.V1 = ((c.V0) >> ((int)((31u) & 31u)));
        c.V0 = ((c.V0) + ((c.V1)));
        c.V0 = ((uint)(((int)(c.V0)) >> ((int)((1u) & 31u))));
        ps.WriteU8(((c.S1 + 71u)), ((byte)(c.V0)));
        c.V0 = ps.ReadU8(((c.S1 + 71u)));
        // The new entity keeps a pointer back to this record at +124, and its +18 is the halved
        // height plus 8.
        ps.WriteU32(((c.S1 + 124u)), ((c.S0)));
        c.V0 = ((c.V0) + 8u);
        ps.WriteU16(((c.S1 + 18u)), ((ushort)(c.V0)));
        c.V1 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = 1u;
        ps.WriteU8(((c.V1 + 37u)), ((byte)(c.V0)));
        L_801D1B40:
        c.RA = ps.ReadU32(((c.SP + 64u)));
        c.S1 = ps.ReadU32(((c.SP + 60u)));
        c.S0 = ps.ReadU32(((c.SP + 56u)));
        c.SP = ((c.SP) + 72u);
        return;
    }

    // Function: EntityArmorLordFireWave
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityArmorLordFireWave_no1(CpuContext c, IMemory m)
    {
        // Runs the owning entity from its u16 step at +44: 0 sets up and then falls into the
        // per-call work, 1 does only the per-call work, and any other value returns untouched. The
        // counter at +128 destroys the entity once it has passed 257.
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x20u;
        ps.WriteU32(((c.SP + 20u)), ((c.S1)));
        c.S1 = c.A0;
        ps.WriteU32(((c.SP + 24u)), ((c.RA)));
        ps.WriteU32(((c.SP + 16u)), ((c.S0)));
        c.V1 = ps.ReadU16(((c.S1 + 44u)));
        c.V0 = 1u;
        if (c.V1 == 0) goto L_801D14E4;
        if (c.V1 != c.V0) goto L_801D1614;
        goto L_801D1584;
        L_801D14E4:
        c.A0 = 2149056512u;
        c.A0 = ((c.A0) + ((2408u)));
        c.RA = 2149390592u;
        InitializeEntity_no1(c, m);
        c.A0 = 4u;
        ps.WriteU16(((c.S1 + 128u)), ((ushort)(0)));
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(((c.V0 - 14408u)));
        c.A1 = 26u;
        c.RA = 2149390620u;
        // Requests a block through a global function pointer with A0=4 and A1=26. A sign-extended
        // result of −1 destroys the entity at once.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ((c.V0) << ((int)((16u) & 31u)));
        c.A0 = ((uint)(((int)(c.V0)) >> ((int)((16u) & 31u))));
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0)
        {
            c.V0 = ((c.A0) << ((int)((1u) & 31u)));
            goto L_801D1608;
        }
        // The shifts and adds form index*52 (3, 13, then 52 times), so index 3 gives the record
        // 156 bytes past the fixed base.
        c.V0 = ((c.A0) << ((int)((1u) & 31u)));
        c.V0 = ((c.V0) + ((c.A0)));
        c.V0 = ((c.V0) << ((int)((2u) & 31u)));
        c.V0 = ((c.V0) + ((c.A0)));
        c.V0 = ((c.V0) << ((int)((2u) & 31u)));
        c.V1 = 2148007936u;
        c.V1 = ((c.V1) + ((28652u)));
        c.S0 = ((c.V0) + ((c.V1)));
        c.V0 = ps.ReadU32(((c.S1 + 52u)));
        // Keeps the index at +100 and the record pointer at +124, and sets bit 0x800000 in the
        // flags at +52.
        c.V1 = 8388608u;
        ps.WriteU32(((c.S1 + 100u)), ((c.A0)));
        ps.WriteU32(((c.S1 + 124u)), ((c.S0)));
        c.V0 = ((c.V0) | ((c.V1)));
        ps.WriteU32(((c.S1 + 52u)), ((c.V0)));
        // Walks the chain through offset 0, writing 8 at +50 and clearing byte 43 in every record.
        // Interrupts are polled on each pass.
        if (c.S0 == 0) goto L_801D15CC;
        c.V0 = 8u;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ps.WriteU16(((c.S0 + 50u)), ((ushort)(c.V0)));
            ps.WriteU8(((c.S0 + 43u)), ((byte)(0)));
            c.S0 = ps.ReadU32(((c.S0 + 0u)));
        } while (c.S0 != 0);
        L_801D15CC:
        c.A0 = ps.ReadU32(((c.S1 + 124u)));
        c.A1 = 2u;
        c.RA = 2149390736u;
        FindFirstUnkPrim2_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) goto L_801D1584;
        c.A0 = c.S0;
        c.RA = 2149390756u;
        UnkPolyFunc2_no1(c, m);
        // The head record starts 32 units ahead of the entity's X, or behind it when +20 is zero,
        // and 40 units below its Y.
        c.V1 = ps.ReadU16(((c.S1 + 2u)));
        ps.WriteU16(((c.S0 + 32u)), ((ushort)(c.V1)));
        c.V0 = ps.ReadU16(((c.S1 + 20u)));
        if (c.V0 == 0) goto L_801D1560;
        c.V0 = ((c.V1) + 32u);
        goto L_801D156C;
        L_801D1560:
        c.V0 = ((c.V1) + 32u);
        c.V0 = ((c.V1) - 32u);
        L_801D156C:
        ps.WriteU16(((c.S0 + 44u)), ((ushort)(c.V0)));
        c.V0 = ps.ReadU16(((c.S1 + 6u)));
        c.V1 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = ((c.V0) + 40u);
        ps.WriteU16(((c.S0 + 34u)), ((ushort)(c.V0)));
        ps.WriteU16(((c.S0 + 46u)), ((ushort)(c.V0)));
        // Chain count 5 and byte 41 cleared make the head one that func_us_801D1388_no1 steps, and
        // one that spawns children while its count lasts.
        c.V0 = 5u;
        ps.WriteU8(((c.V1 + 40u)), ((byte)(c.V0)));
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        ps.WriteU8(((c.V0 + 41u)), ((byte)(0)));
        L_801D1584:
        c.S0 = ps.ReadU32(((c.S1 + 124u)));
        if (c.S0 == 0) goto L_801D15D8;
        L_801D1594:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ps.ReadU8(((c.S0 + 43u)));
        c.V0 = ((c.V0) & 8u);
        if (c.V0 == 0) goto L_801D15C0;
        c.V0 = ps.ReadU32(((c.S0 + 0u)));
        c.V0 = ps.ReadU8(((c.V0 + 41u)));
        // Byte 41 of the linked record selects the routine: nonzero goes to the fixed routine,
        // zero to func_us_801D1388_no1.
        if (c.V0 == 0) goto L_801D15AC;
        c.A0 = c.S0;
        c.RA = 2149390900u;
        Dispatcher.Call(c, m, 2149388676u);
        goto L_801D15C0;
        L_801D15AC:
        c.A0 = c.S0;
        c.RA = 2149390916u;
        func_us_801D1388_no1(c, m);
        L_801D15C0:
        c.S0 = ps.ReadU32(((c.S0 + 0u)));
        if (c.S0 != 0) goto L_801D1594;
        L_801D15D8:
        c.V0 = ps.ReadU16(((c.S1 + 128u)));
        // The counter is compared before the increment but stored after it. A value below 257 only
        // increments; 257 or more increments and then destroys.
        c.V1 = ((c.V0) + ((1u)));
        c.V0 = ((c.V0) << ((int)((16u) & 31u)));
        c.V0 = ((uint)(((int)(c.V0)) >> ((int)((16u) & 31u))));
        c.V0 = (uint)((((int)(c.V0)) < ((int)((257u)))) ? 1 : 0);
        if (c.V0 == 0) goto L_801D1604;
        ps.WriteU16(((c.S1 + 128u)), ((ushort)(c.V1)));
        goto L_801D1614;
        L_801D1604:
        ps.WriteU16(((c.S1 + 128u)), ((ushort)(c.V1)));
        L_801D1608:
        c.A0 = c.S1;
        c.RA = 2149390972u;
        DestroyEntity_no1(c, m);
        L_801D1614:
        c.RA = ps.ReadU32(((c.SP + 24u)));
        c.S1 = ps.ReadU32(((c.SP + 20u)));
        c.S0 = ps.ReadU32(((c.SP + 16u)));
        c.SP = ((c.SP) + 32u);
        return;
    }

    // Function: EntityArmorLordUnused
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityArmorLordUnused_no1(CpuContext c, IMemory m)
    {
    }
}
