// Helpers the views' scripts call (the layout loads this after jQuery and Bootstrap).

// The anti-forgery token the layout writes into #masterForm.
function getAntiForgeryToken() {
    return $('#masterForm input[name="__RequestVerificationToken"]').val();
}

// Shows a dismissible alert; type "error" maps to Bootstrap's "danger". Closes itself after timeout ms when given.
function GlobalAlert(type, message, timeout) {
    var kind = type === 'error' ? 'danger' : (type || 'info');
    var $alert = $('<div class="alert alert-dismissible fade show" role="alert"><button type="button" class="btn-close" data-bs-dismiss="alert" aria-label="Close"></button></div>')
        .addClass('alert-' + kind).prepend(document.createTextNode(message));
    $('#globalAlerts').append($alert);
    if (timeout) setTimeout(function () { $alert.remove(); }, timeout);
}

// Posts params (a serialized query string or a plain object) to url as a normal form submit.
function redirectPost(url, params) {
    var $form = $('<form method="post" style="display:none"></form>').attr('action', url);
    var add = function (name, value) { $form.append($('<input type="hidden">').attr('name', name).val(value)); };
    if (typeof params === 'string') {
        params.split('&').forEach(function (pair) {
            if (!pair) return;
            var i = pair.indexOf('='), key = i < 0 ? pair : pair.substring(0, i), value = i < 0 ? '' : pair.substring(i + 1);
            add(decodeURIComponent(key.replace(/\+/g, ' ')), decodeURIComponent(value.replace(/\+/g, ' ')));
        });
    } else {
        $.each(params || {}, add);
    }
    $('body').append($form);
    $form.trigger('submit');
}

// Loads a partial view by ajax: options.url, method, data, dataType; with isModal the result fills the modal
// options.modal (made when missing) and shows it, otherwise it fills options.container.
// options.ajaxCallBackSuccess runs with "this" set to the filled element.
function RenderPartialView(options) {
    var $target;
    if (options.isModal) {
        $target = $(options.modal);
        if (!$target.length) {
            $target = $('<div class="modal fade" tabindex="-1"><div class="modal-dialog modal-lg"><div class="modal-content"></div></div></div>')
                .attr('id', String(options.modal).replace('#', '')).appendTo('body');
        }
    } else {
        $target = $(options.container);
    }
    $.ajax({
        url: options.url,
        type: options.method || 'GET',
        data: options.data,
        dataType: options.dataType || 'html',
        headers: { 'XSRF-TOKEN': getAntiForgeryToken() },
        success: function (result) {
            if (options.isModal) {
                var $body = $target.find('.modal-body').first();
                if (!$body.length) $body = $target.find('.modal-content').first();
                ($body.length ? $body : $target).html(result);
                bootstrap.Modal.getOrCreateInstance($target[0]).show();
            } else {
                $target.html(result);
            }
            if (options.ajaxCallBackSuccess) options.ajaxCallBackSuccess.call($target[0], result);
        },
        error: function () {
            GlobalAlert('error', 'Server no response!', 3000);
        }
    });
}
