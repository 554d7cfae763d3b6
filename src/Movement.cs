/*
 * Drives the player from input. Update reads the movement axes and the cursor's world position,
 * fires the weapon and manages sprint stamina. FixedUpdate moves the rigidbody and turns it to
 * face the cursor. Setting _levelChange skips both.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    float _movementSpeed = 5f;

    Vector2 _movement;
    Vector2 _mousePos;

    public Rigidbody2D _rb;

    public Camera _cam;

    public WeaponBehaviour _weapon;

    public StatScript _skills;

    public bool _levelChange;

    void Update()
    {
        if (_levelChange)
        {
            return;
        }
        _movement.x = Input.GetAxisRaw("Horizontal");
        _movement.y = Input.GetAxisRaw("Vertical");

        _mousePos = _cam.ScreenToWorldPoint(Input.mousePosition);

        // Without _fullAuto a shot fires only on the frame the button goes down. With it, a shot
        // fires every frame the button is held.
        if (_skills._fullAuto == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                _weapon._shoot();
            }
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                _weapon._shoot();
            }
        }

        if (Input.GetMouseButtonDown(1))
        {
            _weapon._skillFire();
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            _weapon._ult();
        }

        // A sprint drains 20 stamina per second and can push stamina just below zero, which
        // restores normal speed here. Refill runs at 3 per second, and the clamp below caps it at
        // _maxStamina.
        if (_skills._stamina < 0)
        {
            _movementSpeed = 5f;
        }
        if (Input.GetKey(KeyCode.LeftShift))
        {
            if (_skills._stamina > 0)
            {
                _movementSpeed = 7f;
                _skills._stamina -= Time.deltaTime * 20f;
            }
        }
        else
        {
            _movementSpeed = 5f;
            if (_skills._stamina < _skills._maxStamina)
            {
                _skills._stamina += Time.deltaTime * 3f;
            }
            if (_skills._stamina > _skills._maxStamina)
            {
                _skills._stamina = _skills._maxStamina;
            }
        }
    }

    void FixedUpdate()
    {
        if (_levelChange)
        {
            return;
        }
        _rb.MovePosition(_rb.position + _movement * _movementSpeed * Time.fixedDeltaTime);

        Vector2 lookdir = _mousePos - _rb.position;
        float angle = Mathf.Atan2(lookdir.y, lookdir.x) * Mathf.Rad2Deg - 90f;
        _rb.rotation = angle;

        // Zeroing both velocities leaves MovePosition as the only motion, so collisions don't push
        // or spin the player.
        _rb.velocity = Vector2.zero;
        _rb.angularVelocity = 0f;

    }
}
